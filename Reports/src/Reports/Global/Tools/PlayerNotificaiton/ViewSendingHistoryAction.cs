/*
 * Opens a sending-history window for one selected object. The view model gets the object's GUID, a
 * notification repository and a session context, and both of those use the object's own server.
 */
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  internal class ViewSendingHistoryAction : SingleSelectionAction
    {
    public override string GetCaption()
    {
      return "View sending history";
    }

    protected override string Permission => "View notification";

    protected override void Execute(BizLogic.BLBase selectedObject)
    {
      var server = selectedObject.Server;
      var viewModel = new NotificationHistoryViewModel(selectedObject.Guid, new PlayerNotificationRepository(server), new SessionContext(server));
      // Each call opens a new window.
      new NotificationHistoryWindow(viewModel).Show();
    }
  }
}
