/*
 * Opens the notification window to resend the selected notification, found by its Guid through
 * PlayerNotificationViewModel.ResendNotification.
 */
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class ResendNotificationAction : SingleSelectionAction
   {
      public override string GetCaption()
      {
         return "Resend notification";
      }

      /// <summary>
      /// Matches the permission name that PlayerNotificationService checks for ResendEnabled.
      /// </summary>
      protected override string Permission => "Resend notification";

      /// <summary>
      /// Each run builds its own messenger and service from the selected object's server, and the
      /// same messenger goes to the view model. Show opens the window without waiting for it to
      /// close.
      /// </summary>
      protected override void Execute(BLBase selectedObject)
      {
         var server = selectedObject.Server;
         var messenger = new Messenger();
         var selectedId = selectedObject.Guid;
         var service = new PlayerNotificationService(server, messenger);
         var viewModel = PlayerNotificationViewModel.ResendNotification(messenger, new SessionContext(server), service, selectedId);
         var window = new PlayerNotificationWindow(viewModel);
         window.Show();
      }
   }
}
