/*
 * Defines three row actions for statistics, stop, resume and delete, each of which only hands
 * PlaceholderRowAction its text.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics
{
    public class StopStatisticsAction : PlaceholderRowAction
    {
        public StopStatisticsAction()
            : base("Stop statistics")
        {
        }
    }

    public class ResumeStatisticsAction : PlaceholderRowAction
    {
        public ResumeStatisticsAction()
            : base("Resume statistics")
        {
        }
    }

    public class DeleteStatisticsAction : PlaceholderRowAction
    {
        public DeleteStatisticsAction()
            : base("Delete statistics")
        {
        }
    }
}
