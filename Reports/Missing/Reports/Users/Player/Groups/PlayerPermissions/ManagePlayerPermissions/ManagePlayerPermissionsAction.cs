/*
 * Declares the "Manage player permissions" action, a PlaceholderAction given only its caption,
 * with no behaviour of its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.PlayerPermissions.ManagePlayerPermissions
{
    public class ManagePlayerPermissionsAction : PlaceholderAction
    {
        public ManagePlayerPermissionsAction()
            : base("Manage player permissions")
        {
        }
    }
}
