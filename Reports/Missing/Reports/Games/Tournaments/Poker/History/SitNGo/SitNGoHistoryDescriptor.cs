/*
 * Declares the sit'n'go history report: BLSitNGoHistory rows loaded by GET_SIT_N_GO_HISTORY with a
 * hidden empty filter, two actions on the selected row, and custom property descriptors for the
 * actual fees and actual overlay cells.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.SitNGo
{
    internal static class SitNGoHistoryMethodIds
    {
        public static readonly MethodId GET_SIT_N_GO_HISTORY = new MethodId(nameof(GET_SIT_N_GO_HISTORY), "Get sit'n'go history");
    }

    /// <summary>
    /// A played poker sit'n'go; its name opens the Sit'n'go Explorer.
    /// </summary>
    internal class BLSitNGoHistory : BLBaseSitNGoHistory
    {
        protected BLSitNGoHistory(TPokerTournamentHistory transport, IServer server) : base(transport, server)
        {
        }

        /// <summary>
        /// The base constructor reads this when it builds the name link, before this class's
        /// constructor body runs, so it must not depend on fields of this class.
        /// </summary>
        protected override string Explorer => ExplorerType.SITNGO_EXPLORER_ID;
    }

    internal class SitNGoHistoryReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<BLSitNGoHistory>
    {
        public override void Configure()
        {
            // Both properties come from the base sit'n'go history row; these descriptors set how
            // their cells are shown.
            SetPropertyDescriptor(report => report.ActualFees, new ActualFeesDetailsReportPropertyDescriptor());
            SetPropertyDescriptor(report => report.ActualOverlay, new ActualOverlayDetailsReportPropertyDescriptor());
        }
    }

    public class SitNGoHistoryDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Sit'n'go history";

        public override MethodId LoadingMethodId => SitNGoHistoryMethodIds.GET_SIT_N_GO_HISTORY;

        public override Type TargetObjectType => typeof(BLSitNGoHistory);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override bool VisibleFilter => false;

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Sit'n'go history (Server Explorer)");

        /// <summary>
        /// A new array with new action instances is built on each read, so nothing is shared
        /// between reads of the tree.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new ViewChatHistoryForTournamentAction(),
            new SendMessageToTournamentTablesAction()
        };
    }
}
