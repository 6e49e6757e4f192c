/*
 * An action captioned "Create agent permission group"; all of its behavior comes from
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.PermissionsControl.PermissionsGroup
{
    public class CreateAgentPermissionGroupAction : PlaceholderAction
    {
        public CreateAgentPermissionGroupAction()
            : base("Create agent permission group")
        {
        }
    }
}
