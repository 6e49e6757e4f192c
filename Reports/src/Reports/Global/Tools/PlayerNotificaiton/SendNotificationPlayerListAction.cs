/*
 * Opens a notification editor for the players selected in a multi-selection report. Each selected
 * object is cast to a player summary and reduced to its player. The same new Messenger instance is
 * passed to both the notification service and the view model, and the window is then built from
 * that view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo;
using Com.Torsatra.ServiceManager.ReportsBase;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  internal class SendNotificationPlayerListAction : MultiSelectionReportAction
    {
    #region Overrides of ReportActionBase

    protected override string Permission => "Send notification (Server Explorer)";

    #endregion

    #region Overrides of ReportActionBase

    public override string GetCaption()
    {
      return "Send notification";
    }

    #endregion

    #region Overrides of MultiSelectionActionBase

    protected override void Execute(IList<BLBase> selectedObjects, IServer server)
    {
      // Cast throws if any selected object is not a BLPlayerSummaryInfo; the player list keeps the
      // selection order.
      var players = selectedObjects.Cast<BLPlayerSummaryInfo>().Select(info => info.Player).ToList();
      var messenger = new Messenger();
      // A new messenger, service and window are created on each call, so nothing is shared between
      // two open windows.
      var playerNotificationService = new PlayerNotificationService(server, messenger);
      var viewModel = PlayerNotificationViewModel.CreateNotificationForPlayers(messenger, new SessionContext(server), playerNotificationService, players);
      var sendNotificationWindow = new PlayerNotificationWindow(viewModel);
      sendNotificationWindow.Show();
    }

    #endregion
  }
}
