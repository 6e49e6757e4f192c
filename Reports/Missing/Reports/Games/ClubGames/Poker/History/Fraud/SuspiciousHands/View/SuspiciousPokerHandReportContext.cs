/*
 * Opens the suspicious hands report with a master-detail grid. The details panel combines a
 * culture-aware list of the player's suspicions with two sub-reports, common info and gamer info,
 * and is handed to the grid's master-detail view model.
 */
using System.Globalization;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View
{
    /// <summary>
    /// The suspicious hands report as opened: its grid shows the selected hand's details beside it.
    /// </summary>
    internal class SuspiciousPokerHandReportContext : ReportContext
    {
        public SuspiciousPokerHandReportContext(BLControllerBase controller, BLReportNode node) : base(controller, node)
        {
            var details = new SuspiciousPokerHandDetailsViewModel(
                new PlayerSuspicionsListViewModel(CultureInfo.CurrentCulture),
                new ReportViewModel(typeof(SuspiciousPokerHandCommonInfoReport)),
                new ReportViewModel(typeof(SuspiciousPokerHandGamerInfoReport)));

            details.Init();
            // The details are built once for each opened report and then serve every row the grid
            // selects through its MasterDetail.
            controller.Grid.MasterDetail = new SuspiciousPokerHandViewModel(controller.Grid.ReportGrid, details);
        }
    }
}
