/*
 * Opens the notification window from the player explorer, with the selected player handed to
 * CreateNotificationForPlayers. The action is gated by its own Player Explorer permission,
 * separate from the server tree action.
 */
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class SendNotificationPlayerExplorerAction : SingleSelectionAction
   {
      protected override string Permission => "Send notification (Player Explorer)";

      public override string GetCaption()
      {
         return "Send notification";
      }

      protected override void Execute(BLBase selectedObject)
      {
         // The cast assumes the selection is a BLPlayerSummaryInfo; any other BLBase throws
         // InvalidCastException here.
         var playerSummaryInfo = (BLPlayerSummaryInfo)selectedObject;
         var server = selectedObject.Server;
         var messenger = new Messenger();
         // The single player is passed as a one-element array. The server and messenger for this
         // window come from the selection and a fresh instance, as in the other actions.
         BLPlayer[] players = { playerSummaryInfo.Player };
         var service = new PlayerNotificationService(server, messenger);
         var viewModel = PlayerNotificationViewModel.CreateNotificationForPlayers(messenger, new SessionContext(server), service, players);
         var window = new PlayerNotificationWindow(viewModel);
         window.Show();
      }
   }
}
