using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Grid;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf
{
    /// <summary>
    /// The report grid; its DataContext is a ReportGridViewModel.
    /// </summary>
    public partial class ReportGridView : UserControl
    {
        public ReportGridView()
        {
            InitializeComponent();
        }

        private ReportGridViewModel ViewModel => DataContext as ReportGridViewModel;

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is ReportGridViewModel oldViewModel)
            {
                oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }

            ShowColumns();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ReportGridViewModel.Columns))
            {
                ShowColumns();
            }
        }

        private void ShowColumns()
        {
            GridControl.Columns.Clear();
            TableView.Columns.Clear();
            foreach (var column in ViewModel?.Columns ?? new ReportColumn[0])
            {
                var gridColumn = new GridColumn
                {
                    FieldName = column.FieldName,
                    Header = column.Caption,
                    AllowEditing = false,
                    Visibility = column.Visible ? Visibility.Visible : Visibility.Collapsed
                };
                GridControl.Columns.Add(gridColumn);
                TableView.Columns.Add(gridColumn);
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.SelectedRows = TableView.SelectedItems.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Only a double-click on a row counts, not one on a header or the empty area.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ItemsControl.ContainerFromElement(TableView, (DependencyObject)e.OriginalSource) is DataGridRow row)
            {
                ViewModel?.OnRowDoubleClick(row.Item);
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var element = e.OriginalSource as DependencyObject;

            while (element != null && !(element is DataGridCell))
            {
                element = VisualTreeHelper.GetParent(element);
            }

            if (element is DataGridCell cell && cell.Column is GridColumn column)
            {
                ViewModel?.OnCellClick(cell.DataContext, column.FieldName);
            }
        }
    }
}
