using System;
using System.Windows;
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The WPF content of the report grid host: the rows as a grid, or one object as a card over
    /// it, with the load's progress and cancel button below. A report's own view model over the
    /// grid is shown in its view in place of the grid.
    /// </summary>
    public partial class GridNavigatorContent : UserControl
    {
        public GridNavigatorContent(GridNavigatorViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(GridNavigatorViewModel.MasterDetail))
                {
                    ShowMasterDetail(viewModel.MasterDetail);
                }
            };
        }

        /// <summary>
        /// The view of a view model is the type beside it named without "Model".
        /// </summary>
        private void ShowMasterDetail(object masterDetail)
        {
            FrameworkElement view = null;

            if (masterDetail != null)
            {
                var viewModelType = masterDetail.GetType();
                var viewTypeName = viewModelType.FullName.Substring(0, viewModelType.FullName.Length - "Model".Length);

                view = (FrameworkElement)Activator.CreateInstance(viewModelType.Assembly.GetType(viewTypeName, true));
                view.DataContext = masterDetail;
            }
            MasterDetailHost.Content = view;
            ReportGridView.Visibility = view == null ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
