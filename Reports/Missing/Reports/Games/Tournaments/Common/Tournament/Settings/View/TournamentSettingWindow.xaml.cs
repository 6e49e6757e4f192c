/*
 * Code-behind for the tournament setting window: the base class takes the view model, and
 * InitializeComponent loads the XAML layout.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View
{
    internal partial class TournamentSettingWindow : BaseWindow
    {
        public TournamentSettingWindow(TournamentSettingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
