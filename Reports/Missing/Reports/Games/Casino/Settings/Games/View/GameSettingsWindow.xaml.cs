/*
 * Code-behind of the game settings window, built on its GameSettingsViewModel.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View
{
    internal partial class GameSettingsWindow
    {
        public GameSettingsWindow(GameSettingsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
