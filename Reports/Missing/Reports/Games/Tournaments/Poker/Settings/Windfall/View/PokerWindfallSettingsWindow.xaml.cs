/*
 * Window for the windfall settings editor. The view model goes to BaseWindow before
 * InitializeComponent loads the XAML.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.View
{
    internal partial class PokerWindfallSettingsWindow : BaseWindow
    {
        public PokerWindfallSettingsWindow(PokerWindfallSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
