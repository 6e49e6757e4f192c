/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * statistics".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.CreateStatistics
{
    public class CreateStatisticsAction : PlaceholderAction
    {
        public CreateStatisticsAction()
            : base("Create statistics")
        {
        }
    }
}
