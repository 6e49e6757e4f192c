/*
 * Code-behind for the avatar usage statistics window: it passes the view model to the base window
 * and refits the grid columns when new rows arrive.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.Xpf.Grid;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.View
{
    internal partial class AvatarsUsageStatsWindow
    {
        public AvatarsUsageStatsWindow(AvatarsUsageStatsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when Rows is replaced, so column widths match the loaded data.
        /// </summary>
        private void GridControl_OnItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
        {
            ((TableView) ((GridControl) sender).View).BestFitColumns();
        }
    }
}
