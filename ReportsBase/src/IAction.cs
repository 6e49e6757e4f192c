/*
 * A contract for a user action: its caption, shortcut gesture, required permissions, a state check
 * for the given arguments, and execution.
 */
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IAction
    {
        string KeyGesture { get; }

        string GetCaption();

        PermissionsInfo GetPermissions();

        ActionState CheckActionState(ActionArgs args);

        void Call(ActionArgs args);
    }
}
