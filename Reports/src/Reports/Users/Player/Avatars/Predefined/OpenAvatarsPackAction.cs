/*
 * Context action that opens the avatars pack behind a single selected predefined-settings report
 * row, through the avatars pack service.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.ReportsBase.xaml.Action.SelectionAction;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined
{
    public class OpenAvatarsPackAction : SingleSelectionAction
    {
        public override PermissionsInfo GetPermissions()
        {
            // Both the pack service's edit and view permissions are passed to the permissions
            // info.
            return new PermissionsInfo(AvatarsPackService.EditPermission, AvatarsPackService.ViewPermission);
        }

        public override string GetCaption()
        {
            return "Open avatars pack";
        }

        protected override void Execute(BLBase selectedObject)
        {
            // The cast assumes the selection is a PredefinedAvatarsSettingsReport; any other
            // BLBase type throws InvalidCastException here.
            var report = (PredefinedAvatarsSettingsReport)selectedObject;
            var service = new AvatarsPackService(report.Server);

            service.OpenPack(report.Guid, false);
        }
    }
}
