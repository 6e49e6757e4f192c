/*
 * Describes the players report to the report framework: its rows load through GET_PLAYERS, and
 * each result becomes a BLPlayerSummaryInfo. The filter is empty, access needs the named
 * permission, and sending a notification to the player list is the one action offered.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo
{
    /// <summary>
    /// The players of the server; the selected ones can be sent a notification, and a player's
    /// login opens the Player Explorer.
    /// </summary>
    public class PlayersDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// The id is the field's own name, taken with nameof, so renaming the field changes it.
        /// </summary>
        public static readonly MethodId GET_PLAYERS = new MethodId(nameof(GET_PLAYERS), "Get players");

        public override string Title => "Players";

        public override MethodId LoadingMethodId => GET_PLAYERS;

        public override Type TargetObjectType => typeof(BLPlayerSummaryInfo);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Players (Server Explorer)");

        /// <summary>
        /// A new array and a new action instance are made on each read of the property.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new SendNotificationPlayerListAction()
        };
    }
}
