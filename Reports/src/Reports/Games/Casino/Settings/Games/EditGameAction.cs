/*
 * Action for a single selected row of the casino games report. It builds a game settings view
 * model for that table and wallet and shows it in a settings window.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    /// Action to edit settings of the selected casino game
    /// </summary>
    internal class EditGameAction : SingleSelectionAction {
        public override string GetCaption() {
            return "Edit game";
        }

        protected override string Permission => "Edit casino game";

        protected override void Execute(BLBase selectedObject) {
            // The cast assumes the selection is a CasinoGamesReport. Any other type throws
            // InvalidCastException.
            var report = (CasinoGamesReport) selectedObject;

            var factory = new GameSettingsViewModelFactory(report.Server);
            // The view model is built for the Casino appearance type from the report's Guid and
            // wallet, using the report's server.
            var viewModel = factory.Create(CasinoGameClientAppearanceType.Casino, report.Guid, report.Wallet);

            var window = new GameSettingsWindow(viewModel);
            window.Show();
        }
    }
}
