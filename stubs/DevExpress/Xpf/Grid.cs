// Stand-in for DevExpress.Xpf.Grid: GridControl and TreeListControl, their views, columns, cell data and search panel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        AddNew,
        None
    }

    public enum ShowSearchPanelMode
    {
        Default,
        Always
    }

    public enum GridViewNavigationStyle
    {
        Row
    }

    public enum TreeDerivationMode
    {
        ChildNodesSelector
    }

    // Shows its view under a search box that, while shown, filters the rows by the columns' text.
    public abstract class DataControlBase : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(DataControlBase),
            new PropertyMetadata(null, (d, e) => ((DataControlBase)d).OnItemsSourceChanged()));

        private readonly DockPanel panel = new DockPanel();
        private readonly TextBox searchBox = new TextBox { Visibility = Visibility.Collapsed };
        private Control view;

        static DataControlBase()
        {
            BorderThicknessProperty.OverrideMetadata(typeof(DataControlBase), new FrameworkPropertyMetadata(new Thickness(1)));
        }

        protected DataControlBase()
        {
            DockPanel.SetDock(searchBox, Dock.Top);
            searchBox.TextChanged += (sender, e) => Search(searchBox.Text);
            panel.Children.Add(searchBox);
            Content = panel;
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        internal bool SearchPanelShown => searchBox.Visibility == Visibility.Visible;

        internal void ShowSearchPanel(bool show, bool moveFocus)
        {
            searchBox.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            if (!show)
            {
                searchBox.Clear();
            }
            else if (moveFocus)
            {
                searchBox.Focus();
            }
        }

        protected void SetView(Control newView)
        {
            panel.Children.Remove(view);
            view = newView;
            panel.Children.Add(view);
            view.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ItemsSource)) { Source = this });
            view.SetBinding(BorderThicknessProperty, new Binding(nameof(BorderThickness)) { Source = this });
        }

        protected virtual void OnItemsSourceChanged()
        {
            Search(searchBox.Text);
        }

        protected abstract void Search(string text);

        protected static void SetFilter(IEnumerable items, string text, Func<object, string, bool> matches)
        {
            var collectionView = items == null ? null : CollectionViewSource.GetDefaultView(items);
            if (collectionView != null && collectionView.CanFilter)
            {
                // The filter is set on the collection's default view, so other controls bound to
                // the same collection are filtered too, unlike DevExpress, whose search filters
                // only its own control.
                collectionView.Filter = text.Length == 0 ? null : item => matches(item, text);
            }
        }

        protected static object GetFieldValue(object row, string fieldName)
        {
            return row == null || fieldName == null ? null : TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }

        protected static bool FieldContains(object row, string fieldName, string text)
        {
            return GetFieldValue(row, fieldName)?.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }

    public class GridControl : DataControlBase
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private TableView view;

        public event EventHandler<ItemsSourceChangedEventArgs> ItemsSourceChanged;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        /// <summary>
        /// EnableSmartColumnsGeneration is only stored in this stub and changes nothing, unlike
        /// DevExpress, where it changes how columns are generated.
        /// </summary>
        public bool EnableSmartColumnsGeneration { get; set; }

        // The row selected in the view, both ways.
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public TableView View
        {
            get => view;
            set
            {
                view?.Columns.Clear();
                view = value;
                view.AutoGenerateColumns = AutoGenerateColumns != AutoGenerateColumnsMode.None;
                foreach (var column in Columns)
                {
                    view.Columns.Add(column);
                }

                // Only Always shows the search box here; with Default nothing in this stub opens
                // it, unlike DevExpress, where Ctrl+F opens the search panel.
                ShowSearchPanel(view.ShowSearchPanelMode == ShowSearchPanelMode.Always, false);
                SetView(view);
                view.SetBinding(DataGrid.SelectedItemProperty, new Binding(nameof(SelectedItem)) { Source = this, Mode = BindingMode.TwoWay });
            }
        }

        // The view is set up again once the markup has set every property, whatever their order.
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            View = View ?? new TableView();
        }

        protected override void OnItemsSourceChanged()
        {
            base.OnItemsSourceChanged();
            ItemsSourceChanged?.Invoke(this, new ItemsSourceChangedEventArgs());
        }

        protected override void Search(string text)
        {
            SetFilter(ItemsSource, text, (row, searchText) => Columns.Any(column => FieldContains(row, column.FieldName, searchText)));
        }
    }

    public class ItemsSourceChangedEventArgs : EventArgs
    {
    }

    public class TableView : DataGrid
    {
        public TableView()
        {
            CanUserAddRows = false;
        }

        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }

        public bool AutoWidth
        {
            get => ColumnWidth.IsStar;
            set => ColumnWidth = value ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.Auto;
        }

        /// <summary>
        /// ShowTotalSummary and NavigationStyle are only stored in this stub; DevExpress shows a
        /// total summary footer and, with Row navigation, moves focus by whole rows rather than
        /// cells.
        /// </summary>
        public bool ShowTotalSummary { get; set; }

        public GridViewNavigationStyle NavigationStyle { get; set; }

        public void BestFitColumns()
        {
            foreach (var column in Columns)
            {
                column.Width = 0;
                column.Width = DataGridLength.Auto;
            }
        }
    }

    // Shows the row's FieldName value, or CellTemplate over a GridCellData whose Data is the row.
    public class GridColumn : DataGridTemplateColumn
    {
        private static readonly IValueConverter ToCellData = new CellDataConverter();
        private string fieldName;

        /// <summary>
        /// The column's header is left empty here when none is set, unlike DevExpress, which makes
        /// a caption from the field name.
        /// </summary>
        public string FieldName
        {
            get => fieldName;
            set => SortMemberPath = fieldName = value;
        }

        public bool AllowEditing
        {
            get => !IsReadOnly;
            set => IsReadOnly = !value;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate == null)
            {
                var text = new TextBlock();
                text.SetBinding(TextBlock.TextProperty, new Binding(FieldName));
                return text;
            }

            var presenter = new ContentPresenter { ContentTemplate = CellTemplate };
            presenter.SetBinding(ContentPresenter.ContentProperty, new Binding { Converter = ToCellData });
            return presenter;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // Editing shows the same read-only element as display, so AllowEditing brings no
            // editor, unlike DevExpress, which opens an in-place editor.
            return GenerateElement(cell, dataItem);
        }

        private sealed class CellDataConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // RowData is always null in this stub, unlike DevExpress, where cell data carries
                // the row's RowData.
                return new GridCellData(value, null);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    public class GridCellData
    {
        public GridCellData(object row, object rowData)
        {
            Row = row;
            RowData = rowData;
        }

        public object Row { get; }

        public object Data => Row;

        public object RowData { get; }
    }

    // A tree whose children come from each node's ChildNodesPath property and whose text is the first column's field.
    public class TreeListControl : DataControlBase
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(TreeListControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((TreeListControl)d).SelectContainer(e.NewValue)));

        public static readonly RoutedEvent CopyingToClipboardEvent = EventManager.RegisterRoutedEvent(
            "CopyingToClipboard", RoutingStrategy.Bubble, typeof(EventHandler<TreeListCopyingToClipboardEventArgs>), typeof(TreeListControl));

        // A row handle is the row's index here; rows get one when they are copied.
        private readonly List<object> rows = new List<object>();
        private TreeListView view;

        public TreeListControl()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, (sender, e) => CopySelectedRow(),
                (sender, e) => e.CanExecute = SelectedItem != null));
        }

        public event EventHandler<TreeListCopyingToClipboardEventArgs> CopyingToClipboard
        {
            add => AddHandler(CopyingToClipboardEvent, value);
            remove => RemoveHandler(CopyingToClipboardEvent, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();

        public TreeListView View
        {
            get => view;
            set
            {
                view = value;
                view.Owner = this;
                SetView(view);
            }
        }

        private string TextField => Columns.FirstOrDefault()?.FieldName;

        public object GetRow(int rowHandle)
        {
            // Only rows copied so far have a handle, so any other handle gives null, unlike
            // DevExpress, where every shown row has one.
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            View = View ?? new TreeListView();
            if (View.ItemTemplate == null)
            {
                var text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty, new Binding(TextField));
                View.ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new Binding(View.ChildNodesPath), VisualTree = text };
            }
        }

        protected override void Search(string text)
        {
            Filter(ItemsSource, text);
        }

        private IEnumerable GetChildren(object node)
        {
            return GetFieldValue(node, view?.ChildNodesPath) as IEnumerable;
        }

        // A node stays visible when it or any node below it matches.
        private bool Matches(object node, string text)
        {
            return FieldContains(node, TextField, text) || GetChildren(node)?.Cast<object>().Any(child => Matches(child, text)) == true;
        }

        private void Filter(IEnumerable nodes, string text)
        {
            SetFilter(nodes, text, Matches);
            foreach (var node in nodes ?? Enumerable.Empty<object>())
            {
                Filter(GetChildren(node), text);
            }
        }

        private void SelectContainer(object item)
        {
            if (view != null && FindContainer(view, item) is TreeViewItem container)
            {
                container.IsSelected = true;
            }
        }

        private static TreeViewItem FindContainer(ItemsControl parent, object item)
        {
            foreach (var child in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(child) is TreeViewItem container)
                {
                    var found = Equals(child, item) ? container : FindContainer(container, item);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        private void CopySelectedRow()
        {
            if (!rows.Contains(SelectedItem))
            {
                rows.Add(SelectedItem);
            }

            var args = new TreeListCopyingToClipboardEventArgs(CopyingToClipboardEvent, new[] { rows.IndexOf(SelectedItem) });
            RaiseEvent(args);
            if (!args.Handled)
            {
                // Only the first column's value is copied in this stub, unlike DevExpress, which
                // copies the selected rows' cells.
                Clipboard.SetText(Convert.ToString(GetFieldValue(SelectedItem, TextField)));
            }
        }
    }

    public class TreeListColumn
    {
        public string FieldName { get; set; }
    }

    public class TreeListView : TreeView
    {
        internal TreeListControl Owner { get; set; }

        public TreeDerivationMode TreeDerivationMode { get; set; }

        public string ChildNodesPath { get; set; }

        public bool ActualShowSearchPanel => Owner?.SearchPanelShown == true;

        public void ShowSearchPanel(bool moveFocus)
        {
            Owner?.ShowSearchPanel(true, moveFocus);
        }

        public void HideSearchPanel()
        {
            Owner?.ShowSearchPanel(false, false);
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            if (Owner != null)
            {
                Owner.SelectedItem = e.NewValue;
            }
        }
    }

    public class TreeListCopyingToClipboardEventArgs : RoutedEventArgs
    {
        public TreeListCopyingToClipboardEventArgs(RoutedEvent routedEvent, IEnumerable<int> rowHandles)
            : base(routedEvent)
        {
            RowHandles = rowHandles;
        }

        public IEnumerable<int> RowHandles { get; }
    }
}

namespace DevExpress.Xpf.Grid.TreeList
{
    public class TreeListRowData
    {
        public TreeListRowData(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    // A node of the tree view: wraps the item's container, so parent, children and expansion are the shown ones.
    public class TreeListNode
    {
        private readonly TreeViewItem container;

        public TreeListNode(TreeViewItem container)
        {
            this.container = container;
        }

        public TreeListNode ParentNode => ItemsControl.ItemsControlFromItemContainer(container) is TreeViewItem parent ? new TreeListNode(parent) : null;

        /// <summary>
        /// Only children whose containers have been generated, usually after their parent was
        /// expanded, are listed, unlike DevExpress, where every child node is there.
        /// </summary>
        public List<TreeListNode> Nodes => container.Items.Cast<object>()
            .Select(item => container.ItemContainerGenerator.ContainerFromItem(item))
            .OfType<TreeViewItem>().Select(child => new TreeListNode(child)).ToList();

        public bool IsExpanded => container.IsExpanded;

        public override bool Equals(object obj)
        {
            return obj is TreeListNode node && node.container == container;
        }

        public override int GetHashCode()
        {
            return container.GetHashCode();
        }
    }
}
