/*
 * Code-behind of the payout details window: it hands its view model to BaseWindow's constructor,
 * then builds the XAML-defined controls.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details.View
{
    public partial class PlayerLevelPayoutDetailsWindow : BaseWindow
    {
        internal PlayerLevelPayoutDetailsWindow(PlayerLevelPayoutDetailsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
