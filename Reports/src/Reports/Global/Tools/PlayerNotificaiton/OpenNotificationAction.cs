/*
 * Adds an "Open notification" action that opens the selected notification in a
 * PlayerNotificationWindow. Edit mode is chosen only when the item is Scheduled and the user holds
 * "Edit notification" on that server; otherwise the same window opens view-only. The window is
 * shown non-modally with Show.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class OpenNotificationAction : SingleSelectionAction
  {
    public override string GetCaption()
    {
      return "Open notification";
    }

    protected override void Execute(BLBase selectedObject)
    {
      IServer server = selectedObject.Server;
      // The same Messenger instance is passed to both the view model and the
      // PlayerNotificationService.
      Messenger messenger = new Messenger();
      BLBaseGUID guid = selectedObject.Guid;
      bool isScheduled = ((BLPlayerNotificationListItem)selectedObject).Status == MessageStatus.Scheduled;
      // The non-short-circuit & runs the permission check even for items that are not scheduled,
      // but the result is the same as with &&. For example, an Active item opens view-only even
      // with edit permission.
      bool isEdit = isScheduled & PermissionsUtils.Check("Edit notification", server);
      ((System.Windows.Window)new PlayerNotificationWindow(isEdit
                                                              ? PlayerNotificationViewModel.EditNotification(messenger, new SessionContext(server), new PlayerNotificationService(server, messenger), guid)
                                                              : PlayerNotificationViewModel.ViewNotification(messenger, new SessionContext(server), new PlayerNotificationService(server, messenger), guid)))
                                                              .Show();
    }

    public override PermissionsInfo GetPermissions()
    {
      // Declares both the edit and view permission names for this action.
      return new PermissionsInfo("Edit notification", "View notification");
    }
  }
}
