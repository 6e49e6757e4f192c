/*
 * Opens a new-notification window from the server tree, gated by the Server Explorer send
 * permission.
 */
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class SendNotificationAction : ServerTreeAction
   {
      protected override string Permission => "Send notification (Server Explorer)";

      public override string GetCaption()
      {
         return "Send notification";
      }

      /// <summary>
      /// A fresh messenger is created for each run and shared by the service and the view model of
      /// this window. Show returns without waiting for the window to close.
      /// </summary>
      protected override void Execute(IServer server)
      {
         var messenger = new Messenger();
         var service = new PlayerNotificationService(server, messenger);
         var window = new PlayerNotificationWindow(PlayerNotificationViewModel.CreateNotification(messenger, new SessionContext(server), service));
         window.Show();
      }
   }
}
