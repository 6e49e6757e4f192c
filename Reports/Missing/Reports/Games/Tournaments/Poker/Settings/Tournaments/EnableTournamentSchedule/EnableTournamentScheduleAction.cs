/*
 * Offers the enable-schedule dialog for the selected setting. It wires a view model to the
 * repository's EnableSchedule call and reloads the report after success.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments.EnableTournamentSchedule
{
    /// <summary>
    /// Asks to enable the schedule of the chosen setting whose schedule is not running; the list
    /// reloads once it is enabled.
    /// </summary>
    internal class EnableTournamentScheduleAction : SingleSelectionAction
    {
        protected override string Permission => "Enable tournament schedule";

        public override string GetCaption()
        {
            return "Enable schedule";
        }

        public static BaseEnableTournamentSheduleViewModel CreateViewModel(BLBaseTournamentSetting setting, IController controller)
        {
            // The repository is created only when the view model runs the delegate, using the
            // setting's own server and Guid at that moment.
            var viewModel = new BaseEnableTournamentSheduleViewModel(setting.Name, () => new TournamentSettingsRepository(setting.Server).EnableSchedule(setting.Guid));
            // Saved reports success as a bool, and only true reloads.
            viewModel.Saved += success =>
            {
                if (success)
                {
                    controller.CurrentReportContext?.Reload();
                }
            };
            return viewModel;
        }

        protected override bool CheckState(BLBase selectedObject)
        {
            // Closed and Disabled settings allow the action, while an Opened setting does not.
            return ((BLBaseTournamentSetting)selectedObject).Status != TourneySettingStatus.Opened;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // As with editing, the selected row must be a BLBaseTournamentSetting or the cast
            // throws.
            new EnableTournamentSheduleWindow(CreateViewModel((BLBaseTournamentSetting)selectedObject, controller)).Show();
        }
    }
}
