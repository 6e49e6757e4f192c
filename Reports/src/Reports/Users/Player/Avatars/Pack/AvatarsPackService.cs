/*
 * Opens the avatars pack window in create, edit or view mode. Each call builds its own repository
 * and session context for the server and shows the window without blocking. The permission names
 * are shared with the tree and report actions that launch these windows.
 */
using System;
using System.Windows;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

public class AvatarsPackService {
  public static string CreatePermission => "Create avatars pack";

  public static string EditPermission => "Edit avatars pack";

  public static string ViewPermission => "View avatars pack";

  /// <summary>
  /// Creation needs no pack id, so this is static. Callers check CreatePermission before calling
  /// it.
  /// </summary>
  public static void CreatePack(IServer server) {
    AvatarsPackRepository repository = new(server);
    SessionContext sessionContext = new(server);
    AvatarsPackWindow window = new(AvatarsPackViewModel.CreatePack(repository, sessionContext));
    window.Show();
  }

  private readonly IServer server;

  public AvatarsPackService(IServer server) {
    this.server = server;
  }

  public void OpenPack(BLBaseGUID id, bool isSystem) {
    AvatarsPackRepository repository = new(server);
    SessionContext sessionContext = new(server);
    AvatarsPackViewModel viewModel;
    // Edit is chosen over view when the user has both permissions. The system flag is passed on so
    // the view model can treat system packs differently.
    if (PermissionsUtils.Check(EditPermission, server)) {
      viewModel = AvatarsPackViewModel.EditPack(id, isSystem, repository, sessionContext);
    } else if (PermissionsUtils.Check(ViewPermission, server)) {
      viewModel = AvatarsPackViewModel.ViewPack(id, isSystem, repository, sessionContext);
    } else {
      // This is reached only when the user has neither the edit nor the view permission.
      throw new InvalidOperationException("No permissions for open avatars pack");
    }

    AvatarsPackWindow window = new(viewModel);
    window.Show();
  }
}
