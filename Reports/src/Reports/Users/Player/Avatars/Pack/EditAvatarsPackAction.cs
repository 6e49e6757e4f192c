using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

/// <summary>
/// Available with either edit or view permission; OpenPack decides the mode.
/// </summary>
public class EditAvatarsPackAction : SingleSelectionAction {
  public override PermissionsInfo GetPermissions() {
    return new PermissionsInfo(new[] {
        AvatarsPackService.EditPermission, AvatarsPackService.ViewPermission,
    });
  }

  public override string GetCaption() { return "Open pack"; }

  protected override void Execute(BLBase selectedObject) {
    AvatarsPacksReport report = (AvatarsPacksReport)selectedObject;
    // IsSystem is passed on so the window can treat system packs differently.
    new AvatarsPackService(report.Server).OpenPack(report.Guid, report.IsSystem);
  }
}
