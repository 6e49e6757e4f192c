/*
 * Registers the player comments report. It loads BLPlayerComment rows through GET_PLAYER_COMMENTS
 * with no filter and is gated by its own permission name. Opening a row edits the comment by
 * default, and the menu offers edit and delete.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments
{
    /// <summary>
    /// The operators' comments on players.
    /// </summary>
    public class PlayerCommentsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// A single static MethodId names the loading call; nameof keeps the id text equal to the
        /// field name.
        /// </summary>
        public static readonly MethodId GET_PLAYER_COMMENTS = new MethodId(nameof(GET_PLAYER_COMMENTS), "Get player comments");

        public override string Title => "Player comments";

        public override MethodId LoadingMethodId => GET_PLAYER_COMMENTS;

        public override Type TargetObjectType => typeof(BLPlayerComment);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player comments (Server Explorer)");

        public override Type DefaultActionType => typeof(EditCommentAction);

        /// <summary>
        /// A new array is built on every read; EditCommentAction comes first and is also the
        /// DefaultActionType.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditCommentAction(),
            new DeleteCommentAction()
        };
    }
}
