/*
 * Describes the player-to-player transfers report to the report framework: its title, the server
 * method that loads its rows, the row type built from each result, an empty filter, the permission
 * it needs, and the two actions it offers on its rows, approve and cancel.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer
{
    /// <summary>
    /// The transfers between players; a pending one is approved or cancelled.
    /// </summary>
    public class PlayerToPlayerTransfersDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// The id is the field's own name, taken with nameof, so renaming the field changes the id.
        /// </summary>
        public static readonly MethodId GET_PLAYER_TO_PLAYER_TRANSFERS = new MethodId(nameof(GET_PLAYER_TO_PLAYER_TRANSFERS), "Get player to player transfers");

        public override string Title => "Player to player transfers";

        public override MethodId LoadingMethodId => GET_PLAYER_TO_PLAYER_TRANSFERS;

        public override Type TargetObjectType => typeof(BLPlayerToPlayerTransfer);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player to player transfers (Server Explorer)");

        /// <summary>
        /// Each read builds a new array holding new action instances, in the order listed here.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new ApproveP2PTransferAction(),
            new CancelP2PTransferAction()
        };
    }
}
