/*
 * Code-behind for the predefined avatars settings window: it hands the view model to the base
 * window and refits the grid columns whenever the grid gets a new items source.
 */
using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.Xpf.Grid;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View
{
    internal partial class PredefinedAvatarsSettingsWindow
    {
        public PredefinedAvatarsSettingsWindow(PredefinedAvatarsSettingsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refits columns each time the items source is replaced, so the column widths follow the
        /// newly loaded rows.
        /// </summary>
        private void GridControl_OnItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
        {
            ((TableView) ((GridControl) sender).View).BestFitColumns();
        }
    }
}
