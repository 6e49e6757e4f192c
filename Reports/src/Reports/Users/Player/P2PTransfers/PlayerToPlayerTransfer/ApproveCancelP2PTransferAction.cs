/*
 * Shared base for the approve and cancel actions on a player-to-player transfer; the constructor
 * flag picks both the confirmation text and the server method. The action is enabled only while
 * the transfer status matches the Pending status from the session constants. On confirmation it
 * sends the transfer GUID and the selected type to the server.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer;

abstract class ApproveCancelP2PTransferAction : ReportsBase.SingleSelectionAction
{
  private readonly bool approveTransfer;

  protected ApproveCancelP2PTransferAction(bool approveTransfer)
  {
    this.approveTransfer = approveTransfer;
  }

  protected override bool CheckState(BLBase selectedObject)
  {
    var transfer = (BLPlayerToPlayerTransfer)selectedObject;

    var pendingGuid = SessionDataCache.Instance[transfer.Server].Constants.TransferStatuses.Pending;

    return transfer.Status.Selected.Equals(pendingGuid);
  }

  protected override void Execute(BLBase selectedObject)
  {
    if (Helpers.MessageHelper.ShowQuestionMessageYesNo(approveTransfer ? Properties.Resources.Q_APPROVE_TRANSFER : Properties.Resources.Q_CANCEL_TRANSFER) !=
        System.Windows.Forms.DialogResult.Yes)
    {
      return;
    }

    var transfer = (BLPlayerToPlayerTransfer)selectedObject;

    var methodId = approveTransfer 
      ? MethodIdCM.APPROVE_PLAYER_TO_PLAYER_TRANSFER
      : MethodIdCM.CANCEL_PLAYER_TO_PLAYER_TRANSFER;

    // The type is null when the transfer has no Type, and that null is sent as the second
    // argument.
    var type = transfer.Type?.Selected;

    SimplifiedServiceCall.AsyncCall(methodId, transfer.Server, new object[]
    {
      transfer.Guid, type
    }, transfer.GetType());
  }
}
