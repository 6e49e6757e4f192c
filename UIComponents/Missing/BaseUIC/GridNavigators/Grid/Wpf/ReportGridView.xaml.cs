/*
 * Code-behind of the report grid. It turns the ReportGridViewModel's columns into GridColumn
 * objects, builds a cell template in code for each described column, and passes selection, row
 * double-clicks and cell clicks back to the view model. It follows whatever view model is the
 * DataContext: it moves its PropertyChanged subscription when the DataContext changes and rebuilds
 * the columns whenever Columns is reported. Every part of a cell binds to GridCellData.Data, the
 * row, through a CellConverter that calls one of the column's getters for that row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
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
            // Unsubscribing from the old view model first stops a replaced view model from
            // rebuilding this grid's columns.
            if (e.OldValue is ReportGridViewModel oldViewModel)
            {
                oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }

            // This also runs when the new DataContext is not a ReportGridViewModel; in that case
            // the grid is left with no columns.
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
            // Both lists are cleared and then filled with the same GridColumn instances, so they
            // stay in step.
            GridControl.Columns.Clear();
            TableView.Columns.Clear();
            foreach (var column in ViewModel?.Columns ?? new ReportColumn[0])
            {
                // Cells are never editable. A column that is not Visible is still created, only
                // collapsed.
                var gridColumn = new GridColumn
                {
                    FieldName = column.FieldName,
                    Header = column.Caption,
                    AllowEditing = false,
                    Visibility = column.Visible ? Visibility.Visible : Visibility.Collapsed,
                    CellTemplate = CellTemplate(column)
                };
                GridControl.Columns.Add(gridColumn);
                TableView.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// A described column's cell: the template of its resource over the formatted value, else
        /// the formatted text's runs with its icon and tooltip; null shows the value as it is.
        /// </summary>
        private static DataTemplate CellTemplate(ReportColumn column)
        {
            if (!column.IsDescribed)
            {
                return null;
            }

            FrameworkElementFactory cell;

            // With a template key, the whole cell is a ContentPresenter. Its template comes from
            // the column's resource file, and its content is a CellValue wrapping
            // column.GetValue(row), so that template binds to Value.
            if (column.ValueTemplateKey != null)
            {
                cell = new FrameworkElementFactory(typeof(ContentPresenter));
                cell.SetValue(ContentPresenter.ContentTemplateProperty, LoadTemplate(column));
                cell.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(GridCellData.Data)) { Converter = new CellConverter(row => new CellValue(column.GetValue(row))) });
            }
            else
            {
                // Otherwise the cell is a DockPanel. The icon docks right or left by IsRightIcon
                // and keeps its own size (Stretch.None). The text presenter is added last and
                // fills the rest. The tooltip is set on the whole cell.
                var icon = new FrameworkElementFactory(typeof(Image));
                var text = new FrameworkElementFactory(typeof(ContentPresenter));

                cell = new FrameworkElementFactory(typeof(DockPanel));
                icon.SetValue(DockPanel.DockProperty, column.IsRightIcon ? Dock.Right : Dock.Left);
                icon.SetValue(Image.StretchProperty, Stretch.None);
                icon.SetBinding(Image.SourceProperty, CellBinding(row => ToImageSource(column.GetIcon(row))));
                // Memo columns wrap their text; other columns keep it on one line.
                text.SetBinding(ContentPresenter.ContentProperty, CellBinding(row => ToTextBlock(column.GetRuns(row), column.IsMemo)));
                cell.SetBinding(ToolTipProperty, CellBinding(row => ToToolTip(column.GetDescription(row), column.IsValueDescriptionHtml)));
                cell.AppendChild(icon);
                cell.AppendChild(text);
            }

            return new DataTemplate { VisualTree = cell };
        }

        /// <summary>
        /// The converter gets the row object from GridCellData.Data and returns whatever convert
        /// makes of it.
        /// </summary>
        private static Binding CellBinding(Func<object, object> convert)
        {
            return new Binding(nameof(GridCellData.Data)) { Converter = new CellConverter(convert) };
        }

        /// <summary>
        /// A marked-up description as its runs, else as it is; none gives no tooltip.
        /// </summary>
        private static object ToToolTip(string description, bool isMarkedUp)
        {
            // Marked-up tooltips are always wrapped.
            return description != null && isMarkedUp ? ToTextBlock(MarkupText.Parse(description), true) : description;
        }

        /// <summary>
        /// The runs of a text, each in its colour and weight.
        /// </summary>
        private static TextBlock ToTextBlock(IEnumerable<MarkupRun> runs, bool wrap)
        {
            var block = new TextBlock { TextWrapping = wrap ? TextWrapping.Wrap : TextWrapping.NoWrap };

            foreach (var run in runs)
            {
                var inline = new Run(run.Text) { FontWeight = run.IsBold ? FontWeights.Bold : FontWeights.Normal };

                // A run without a colour keeps the TextBlock's own foreground.
                if (run.Color != null)
                {
                    inline.Foreground = (Brush)ToBrush(run.Color);
                }
                block.Inlines.Add(inline);
            }

            return block;
        }

        private static ImageSource ToImageSource(System.Drawing.Image image)
        {
            if (image == null)
            {
                return null;
            }

            // The drawing image is encoded to PNG in memory and read back as a WPF BitmapImage.
            // OnLoad decodes the whole stream during EndInit, so the image does not depend on
            // reading the stream later.
            var stream = new MemoryStream();
            var source = new BitmapImage();

            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // The stream is rewound after writing; otherwise the decoder would start reading at
            // its end.
            stream.Position = 0;
            source.BeginInit();
            source.CacheOption = BitmapCacheOption.OnLoad;
            source.StreamSource = stream;
            source.EndInit();

            return source;
        }

        /// <summary>
        /// The template of the column's key in its resource file, found among the compiled XAML of
        /// the descriptor's assembly by the file's name.
        /// </summary>
        private static DataTemplate LoadTemplate(ReportColumn column)
        {
            var assembly = column.ResourceAssembly;
            var name = assembly.GetName().Name;
            // Compiled XAML sits in the assembly's "name.g" resources under lower-case .baml
            // paths. For example, a ResourceName of Themes/Cells.xaml becomes /themes/cells.baml,
            // and the entry is found by the end of its key.
            var baml = "/" + Path.ChangeExtension(column.ResourceName, ".baml").ToLowerInvariant();
            var path = new ResourceManager(name + ".g", assembly).GetResourceSet(CultureInfo.InvariantCulture, true, true)
                .Cast<DictionaryEntry>().Select(entry => "/" + entry.Key).First(key => key.EndsWith(baml));
            // The found .baml path is turned back into .xaml and loaded as a component URI of the
            // assembly, of the form /Name;component/themes/cells.xaml. The dictionary is loaded
            // again each time a column is built.
            var resources = (ResourceDictionary)Application.LoadComponent(new Uri("/" + name + ";component" + Path.ChangeExtension(path, ".xaml"), UriKind.Relative));

            // ResourceDictionary gives null for a key it lacks; the presenter then has no
            // template.
            return (DataTemplate)resources[column.ValueTemplateKey];
        }

        private static object ToBrush(System.Drawing.Color? color)
        {
            return color == null ? DependencyProperty.UnsetValue : new SolidColorBrush(Color.FromArgb(color.Value.A, color.Value.R, color.Value.G, color.Value.B));
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Each change copies the whole selection into a new list, so the view model holds
                // a snapshot rather than the live collection.
                ViewModel.SelectedRows = TableView.SelectedItems.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Only a double-click on a row counts, not one on a header or the empty area.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // ContainerFromElement walks up from the clicked element to the row container that
            // holds it.
            if (ItemsControl.ContainerFromElement(TableView, (DependencyObject)e.OriginalSource) is DataGridRow row)
            {
                ViewModel?.OnRowDoubleClick(row.Item);
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var element = e.OriginalSource as DependencyObject;

            // The loop climbs the visual tree until it reaches a cell or passes the root. A click
            // outside any cell ends with null and is ignored.
            while (element != null && !(element is DataGridCell))
            {
                element = VisualTreeHelper.GetParent(element);
            }

            if (element is DataGridCell cell && cell.Column is GridColumn column)
            {
                // A cell's DataContext is its row item; the field name tells the view model which
                // column was clicked.
                ViewModel?.OnCellClick(cell.DataContext, column.FieldName);
            }
        }

        /// <summary>
        /// What a cell template binds: the formatted value of the cell.
        /// </summary>
        private sealed class CellValue
        {
            public CellValue(object value)
            {
                Value = value;
            }

            public object Value { get; }
        }

        /// <summary>
        /// Adapts a lambda to IValueConverter for one-way cell bindings. A null row gives null
        /// without calling the lambda, and converting back always throws.
        /// </summary>
        private sealed class CellConverter : IValueConverter
        {
            private readonly Func<object, object> convert;

            public CellConverter(Func<object, object> convert)
            {
                this.convert = convert;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null ? null : convert(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
