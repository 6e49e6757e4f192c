/*
 * Code-behind for the history window: passes the view model to the BaseWindow base and builds the
 * XAML-defined content.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    public partial class NotificationHistoryWindow : BaseWindow
    {
        internal NotificationHistoryWindow(NotificationHistoryViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
