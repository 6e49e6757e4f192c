/*
 * Menu action titled "Check access"; its behaviour comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules.CheckAccess
{
    public class CheckAccessAction : PlaceholderAction
    {
        public CheckAccessAction()
            : base("Check access")
        {
        }
    }
}
