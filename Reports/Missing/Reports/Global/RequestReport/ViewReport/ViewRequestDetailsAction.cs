/*
 * Defines a row action with no members of its own; its constructor hands PlaceholderRowAction
 * "View request details".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.ViewReport
{
    public class ViewRequestDetailsAction : PlaceholderRowAction
    {
        public ViewRequestDetailsAction()
            : base("View request details")
        {
        }
    }
}
