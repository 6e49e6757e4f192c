using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    public partial class PlayerNotificationWindow : BaseWindow
    {
        internal PlayerNotificationWindow(PlayerNotificationViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
