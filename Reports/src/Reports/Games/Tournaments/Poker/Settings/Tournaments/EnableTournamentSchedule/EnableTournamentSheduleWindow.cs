/*
 * Window that hands its schedule view model to the base window, then loads its XAML-defined
 * layout.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments.EnableTournamentSchedule {
    public partial class EnableTournamentSheduleWindow : BaseWindow {
        internal EnableTournamentSheduleWindow(BaseEnableTournamentSheduleViewModel viewModel) : base(viewModel) {
            // Without this call the XAML controls are never created.
            InitializeComponent();
        }
    }
}
