/*
 * Describes the poker table groups report. Its rows are BLPokerTableGroup objects loaded by
 * GET_POKER_TABLE_GROUPS, and its empty filter stays hidden. Its actions open, enable and disable
 * a group, and opening is the default.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// The poker table groups of the server; a row opens its group, and is enabled or disabled.
    /// </summary>
    public class PokerTableGroupsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Poker table groups";

        public override MethodId LoadingMethodId => PokerTableGroupMethodIds.GET_POKER_TABLE_GROUPS;

        public override Type TargetObjectType => typeof(BLPokerTableGroup);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override bool VisibleFilter => false;

        /// <summary>
        /// Access to the report is checked under this permission caption.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Poker table groups (Server Explorer)");

        /// <summary>
        /// A new action array is built on each read; opening comes first, then enabling and
        /// disabling.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[] { new OpenPokerTableGroupAction(), new EnablePokerTableGroup(), new DisablePokerTableGroup() };

        public override Type DefaultActionType => typeof(OpenPokerTableGroupAction);
    }
}
