/*
 * Registers the player notifications report. It is a filterless list of
 * BLPlayerNotificationListItem rows loaded by GET_PLAYER_NOTIFICATIONS, guarded by its own
 * permission name, and offers open, resend, sending history and cancel actions.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    /// <summary>
    /// The notifications sent and scheduled on the server; it belongs in News &amp; notifications.
    /// </summary>
    public class PlayerNotificationsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Player notifications";

        public override MethodId LoadingMethodId => PlayerNotificationMethodIds.GET_PLAYER_NOTIFICATIONS;

        public override Type TargetObjectType => typeof(BLPlayerNotificationListItem);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        /// <summary>
        /// The filter is BLEmptyFilter, so there is nothing for the user to set and the filter
        /// panel stays hidden.
        /// </summary>
        public override bool VisibleFilter => false;

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player notifications (Server Explorer)");

        public override Type DefaultActionType => typeof(OpenNotificationAction);

        /// <summary>
        /// A new array is built on every read. OpenNotificationAction is also the default action,
        /// and the separator sets cancel apart from the other actions.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new OpenNotificationAction(),
            new ResendNotificationAction(),
            new ViewSendingHistoryAction(),
            new ActionSeparator(),
            new CancelNotificationAction()
        };
    }
}
