/*
 * Window for a ManageCasinoTabViewModel; it opens a separate game settings window each time the
 * view model raises GameSettingsOpened.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View
{
    internal partial class ManageCasinoTabWindow
    {
        public ManageCasinoTabWindow(ManageCasinoTabViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            viewModel.GameSettingsOpened += settings => new GameSettingsWindow(settings).Show();
        }
    }
}
