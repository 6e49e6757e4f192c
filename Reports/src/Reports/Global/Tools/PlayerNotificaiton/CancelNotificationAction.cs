/*
 * Adds a "Cancel notification" action for a single selected notification row, tied to the
 * permission of the same name. CheckState accepts only Active or Scheduled items. Execute asks the
 * user to confirm and then asks the server to cancel the notification by its GUID.
 */
using System;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class CancelNotificationAction : SingleSelectionAction
  {
    public override string GetCaption()
    {
      return "Cancel notification";
    }

    protected override string Permission
    {
      get { return "Cancel notification"; }
    }

    protected override bool CheckState(BLBase selectedObject)
    {
      // The cast assumes the selected row is a BLPlayerNotificationListItem. Finished or Canceled
      // items return false here.
      MessageStatus messageStatus = ((BLPlayerNotificationListItem)selectedObject).Status;
      return messageStatus == MessageStatus.Active || messageStatus == MessageStatus.Scheduled;
    }

    protected override void Execute(BLBase selectedObject)
    {
      // The dialog offers two buttons, cancel and close, and its result is compared with the
      // cancel button's text.
      string result = MessageDialog.Show("Do you want to cancel notification?", Resources.CANCEL_NOTIFICATION, MessageBoxIcon.Question, true, new[]
                                                                                                                                              {
                                                                                                                                                Resources.CANCEL_NOTIFICATION, 
                                                                                                                                                Resources.CLOSE
                                                                                                                                              }, Resources.CANCEL_NOTIFICATION, true);
      // Any answer other than the cancel button, such as Close, returns without contacting the
      // server.
      if (result != Resources.CANCEL_NOTIFICATION)
        return;
      // The repository is created for each call from the selected item's own server, so the cancel
      // request goes to the server the row came from.
      PlayerNotificationRepository repository = new PlayerNotificationRepository(selectedObject.Server);
      repository.Cancel(selectedObject.Guid);
    }
  }
}
