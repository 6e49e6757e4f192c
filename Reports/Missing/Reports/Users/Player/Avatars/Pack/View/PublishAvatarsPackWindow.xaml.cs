/*
 * Code-behind of the publish window; it passes the view model to the base window for binding and
 * builds the XAML content.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View
{
    internal partial class PublishAvatarsPackWindow
    {
        public PublishAvatarsPackWindow(PublishAvatarsPackViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
