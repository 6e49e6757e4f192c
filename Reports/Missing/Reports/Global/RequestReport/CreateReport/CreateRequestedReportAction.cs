/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * requested report".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.CreateReport
{
    public class CreateRequestedReportAction : PlaceholderAction
    {
        public CreateRequestedReportAction()
            : base("Create requested report")
        {
        }
    }
}
