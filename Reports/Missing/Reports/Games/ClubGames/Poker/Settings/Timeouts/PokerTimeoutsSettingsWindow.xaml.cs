/*
 * A window for poker timeout settings, built on the base window that receives the given view model
 * before the markup loads.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    internal partial class PokerTimeoutsSettingsWindow : BaseWindow
    {
        public PokerTimeoutsSettingsWindow(PokerTimeoutsSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
