/*
 * Two transfer actions that share ApproveCancelP2PTransferAction and differ only in the flag they
 * pass to it, their permission and their caption. The approve action passes true and the cancel
 * action passes false.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer
{
    internal class ApproveP2PTransferAction : ApproveCancelP2PTransferAction
    {
        /// <summary>
        /// The true argument is what sets this action apart from the cancel action in the shared
        /// base.
        /// </summary>
        public ApproveP2PTransferAction()
            : base(true)
        {
        }

        protected override string Permission => "Approve player to player transfer";

        public override string GetCaption()
        {
            return "Approve transfer";
        }
    }

    internal class CancelP2PTransferAction : ApproveCancelP2PTransferAction
    {
        public CancelP2PTransferAction()
            : base(false)
        {
        }

        protected override string Permission => "Cancel player to player transfer";

        public override string GetCaption()
        {
            return "Cancel transfer";
        }
    }
}
