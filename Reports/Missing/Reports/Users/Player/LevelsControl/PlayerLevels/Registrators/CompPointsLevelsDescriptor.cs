/*
 * Describes the comp-points levels entry of the Server Explorer. It loads through
 * LIST_COMP_POINTS_LEVELS into BLCompPointsLevelsReport objects, needs no filter, and requires the
 * Levels permission. CompPointsLevelsAction is the default action, and the payout details action
 * is also offered.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints
{
    /// <summary>
    /// The comp-points levels: managed in the levels window, with each level's benefit payouts.
    /// </summary>
    public class CompPointsLevelsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Levels";

        public override MethodId LoadingMethodId => MethodIdCM.LIST_COMP_POINTS_LEVELS;

        public override Type TargetObjectType => typeof(BLCompPointsLevelsReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        /// <summary>
        /// Each read creates a new PermissionsInfo; the string names the permission this entry
        /// needs.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Levels (Server Explorer)");

        /// <summary>
        /// The default action type is the same as the first ActionTree entry.
        /// </summary>
        public override Type DefaultActionType => typeof(CompPointsLevelsAction);

        /// <summary>
        /// Expression-bodied, so each read builds a new array with new action objects.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new CompPointsLevelsAction(),
            new PlayerLevelPayoutDetailsAction()
        };
    }
}
