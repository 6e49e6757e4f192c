/*
 * An action captioned "New admin"; all of its behavior comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Admin.Administrators
{
    public class NewAdminAction : PlaceholderAction
    {
        public NewAdminAction()
            : base("New admin")
        {
        }
    }
}
