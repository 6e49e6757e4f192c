// Stand-in for DevExpress.XtraGrid: a grid control (a WinForms ListView) whose GridView lists the rows of its DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Custom }

    public class GridControl : ListView, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            ListViews.Details(this);
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // Rows are read only here and in EndInit, so items added to or removed from the
                // list later never show. DevExpress follows an IBindingList through its
                // ListChanged event.
                dataSource = value;
                mainView?.LoadData(value);
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            mainView?.LoadData(dataSource);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndices.Count > 0)
            {
                mainView?.RowSelected(SelectedIndices[0]);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            mainView?.FitColumns();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsFilter OptionsFilter { get; } = new OptionsFilter();

        public ColumnSortMode SortMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; } = 75;
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public GridControl GridControl { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        internal virtual void LoadData(object dataSource)
        {
        }

        internal virtual void RowSelected(int rowHandle)
        {
        }

        internal virtual void FitColumns()
        {
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }

        public bool Allow { get; set; } = true;
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object rowObject1, object rowObject2)
        {
            Column = column;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
        }

        public GridColumn Column { get; }

        public object RowObject1 { get; }

        public object RowObject2 { get; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, string displayText)
        {
            Column = column;
            RowHandle = rowHandle;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public string DisplayText { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, object row, object value)
        {
            Column = column;
            Row = row;
            Value = value;
        }

        public GridColumn Column { get; }

        public object Row { get; }

        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, RowFocus }

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowGroupPanel { get; set; }

        public bool ShowIndicator { get; set; }

        public DefaultBoolean ShowPreviewRowLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GridColumn column, HeaderObjectInfoArgs info, ObjectPainter painter)
        {
            Column = column;
            Info = info;
            Painter = painter;
        }

        public GridColumn Column { get; }

        public HeaderObjectInfoArgs Info { get; }

        public ObjectPainter Painter { get; }

        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>
    /// One row per item of the grid's DataSource, sorted by SortInfo. Cell texts come from the row's
    /// property named by FieldName, from CustomUnboundColumnData for unbound columns, and last from
    /// CustomDrawCell. Leaving the focused row asks BeforeLeaveRow first.
    /// </summary>
    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;
        private List<object> rows = new List<object>();
        private readonly List<bool> fixedWidths = new List<bool>();
        private int focusedRowHandle = InvalidRowHandle;
        private bool selecting;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public ViewAppearances Appearance { get; } = new ViewAppearances();

        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();

        public OptionsFilter OptionsFilter { get; } = new OptionsFilter();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowAllowEventHandler BeforeLeaveRow;

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public int RowCount => rows.Count;

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { FocusRow(value); }
        }

        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;

        public object GetFocusedRow() => GetRow(focusedRowHandle);

        private List<GridColumn> VisibleColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        internal override void LoadData(object dataSource)
        {
            // A DataTable or DataSet gives no rows here, because neither implements IEnumerable
            // and only IEnumerable is read; DevExpress binds them through IListSource.
            rows = (dataSource as IEnumerable)?.Cast<object>().OrderBy(row => row, Comparer<object>.Create(CompareRows)).ToList()
                ?? new List<object>();
            focusedRowHandle = InvalidRowHandle;
            var list = GridControl;
            if (list == null)
            {
                return;
            }
            var columns = VisibleColumns();
            list.BeginUpdate();
            list.Items.Clear();
            list.Columns.Clear();
            fixedWidths.Clear();
            foreach (var column in columns)
            {
                list.Columns.Add(HeaderText(column), column.Width);
                fixedWidths.Add(column.OptionsColumn.FixedWidth);
            }
            for (int i = 0; i < rows.Count; i++)
            {
                list.Items.Add(new ListViewItem(CellTexts(i, columns)));
            }
            Appearance.Row.ApplyTo(list);
            list.EndUpdate();
            FitColumns();
            FocusRow(0);
        }

        internal override void RowSelected(int rowHandle)
        {
            if (!selecting)
            {
                FocusRow(rowHandle);
            }
        }

        internal override void FitColumns()
        {
            ListViews.Fit(GridControl, fixedWidths);
        }

        private void FocusRow(int rowHandle)
        {
            if (rowHandle == focusedRowHandle || rowHandle < 0 || rowHandle >= rows.Count)
            {
                return;
            }
            if (focusedRowHandle != InvalidRowHandle)
            {
                var e = new RowAllowEventArgs(focusedRowHandle);
                BeforeLeaveRow?.Invoke(this, e);
                if (!e.Allow)
                {
                    Select(focusedRowHandle);
                    return;
                }
            }
            int previous = focusedRowHandle;
            focusedRowHandle = rowHandle;
            Select(rowHandle);
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
            RefreshTexts();
        }

        private void Select(int rowHandle)
        {
            var list = GridControl;
            if (list == null || rowHandle >= list.Items.Count)
            {
                return;
            }
            selecting = true;
            list.Items[rowHandle].Selected = list.Items[rowHandle].Focused = true;
            list.EnsureVisible(rowHandle);
            selecting = false;
        }

        private void RefreshTexts()
        {
            var columns = VisibleColumns();
            for (int i = 0; i < rows.Count && i < GridControl.Items.Count; i++)
            {
                var texts = CellTexts(i, columns);
                for (int j = 0; j < texts.Length; j++)
                {
                    GridControl.Items[i].SubItems[j].Text = texts[j];
                }
            }
        }

        private string[] CellTexts(int rowHandle, List<GridColumn> columns)
        {
            return columns.Select(column =>
            {
                // Only DisplayText reaches the list item, and Handled is never read. In DevExpress
                // this event paints the cell, and setting Handled to true skips the default
                // drawing.
                var e = new RowCellCustomDrawEventArgs(column, rowHandle, Convert.ToString(GetValue(rows[rowHandle], column)));
                CustomDrawCell?.Invoke(this, e);
                return e.DisplayText;
            }).ToArray();
        }

        private object GetValue(object row, GridColumn column)
        {
            var value = string.IsNullOrEmpty(column.FieldName) ? null : TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
            if (column.UnboundType == UnboundColumnType.Bound)
            {
                return value;
            }
            var e = new CustomColumnDataEventArgs(column, row, value);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        private int CompareRows(object row1, object row2)
        {
            foreach (var sort in SortInfo.Where(s => s.SortOrder != ColumnSortOrder.None))
            {
                var e = new CustomColumnSortEventArgs(sort.Column, row1, row2);
                if (sort.Column.SortMode == ColumnSortMode.Custom)
                {
                    CustomColumnSort?.Invoke(this, e);
                }
                int result = e.Handled ? e.Result : Comparer.Default.Compare(GetValue(row1, sort.Column), GetValue(row2, sort.Column));
                if (result != 0)
                {
                    return sort.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
            }
            return 0;
        }

        private string HeaderText(GridColumn column)
        {
            var sort = SortInfo.FirstOrDefault(s => s.Column == column && s.SortOrder != ColumnSortOrder.None);
            var info = new HeaderObjectInfoArgs();
            if (sort != null)
            {
                info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectInfoArgs()));
            }
            // Handled is never read, so the header still shows the Caption. In DevExpress, setting
            // Handled to true means the handler has drawn the header itself.
            CustomDrawColumnHeader?.Invoke(this, new ColumnHeaderCustomDrawEventArgs(column, info, new ObjectPainter()));
            bool glyph = sort != null && info.InnerElements.Any(element => element.ElementInfo is SortedShapeObjectInfoArgs);
            return column.Caption + (glyph ? sort.SortOrder == ColumnSortOrder.Descending ? " \u25BC" : " \u25B2" : string.Empty);
        }
    }
}
