/*
 * Shows the tournament setting editor for the selected row and reloads the current report after a
 * successful save. It does this through a view model whose Saved event is wired here.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments
{
    /// <summary>
    /// Opens the chosen setting in the setting editor; the list reloads once it is saved.
    /// </summary>
    internal class EditTournamentSettingAction : SingleSelectionAction
    {
        protected override string Permission => "Tournament settings (Server Explorer)";

        public override string GetCaption()
        {
            return "Edit setting";
        }

        public static TournamentSettingViewModel CreateViewModel(BLBaseTournamentSetting setting, IController controller)
        {
            var viewModel = TournamentSettingViewModel.Edit(setting);
            // A failed save leaves the list as it is, and with no current report context nothing
            // reloads.
            viewModel.Saved += success =>
            {
                if (success)
                {
                    controller.CurrentReportContext?.Reload();
                }
            };
            return viewModel;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // The selected row is cast directly, so this action works only on
            // BLBaseTournamentSetting rows; any other row makes the cast throw.
            new TournamentSettingWindow(CreateViewModel((BLBaseTournamentSetting)selectedObject, controller)).Show();
        }
    }
}
