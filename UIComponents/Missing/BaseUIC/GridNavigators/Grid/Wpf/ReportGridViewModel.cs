using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf
{
    /// <summary>
    /// Rows, columns and selection of one report grid.
    /// </summary>
    public class ReportGridViewModel : BaseViewModel
    {
        private IReadOnlyList<object> rows = new object[0];
        private IReadOnlyList<ReportColumn> columns = new ReportColumn[0];
        private IReadOnlyList<object> selectedRows = new object[0];

        public event Action<object> RowDoubleClick;

        /// <summary>
        /// A link cell was clicked: its row and field.
        /// </summary>
        public event Action<object, string> LinkClick;

        public IReadOnlyList<object> Rows
        {
            get => rows;
            private set => SetPropertyValue(ref rows, value);
        }

        public IReadOnlyList<ReportColumn> Columns
        {
            get => columns;
            private set => SetPropertyValue(ref columns, value);
        }

        /// <summary>
        /// Set by the view when the selection in the grid changes.
        /// </summary>
        public IReadOnlyList<object> SelectedRows
        {
            get => selectedRows;
            set => SetPropertyValue(ref selectedRows, value ?? new object[0]);
        }

        /// <summary>
        /// Shows the rows with a column for each property of rowType; the columns are set first,
        /// shown as the session of the rows' server says, and the selection is emptied.
        /// </summary>
        public void ShowRows(IEnumerable rows, Type rowType, IEnumerable<string> hiddenColumns = null, IServer server = null)
        {
            Columns = ReportColumn.FromType(rowType, hiddenColumns, server);
            Rows = rows.Cast<object>().ToList();
            SelectedRows = null;
        }

        public void OnRowDoubleClick(object row)
        {
            RowDoubleClick?.Invoke(row);
        }

        /// <summary>
        /// Only a cell whose value is a link counts.
        /// </summary>
        public void OnCellClick(object row, string fieldName)
        {
            if (row?.GetType().GetProperty(fieldName)?.GetValue(row) is ILinkValue)
            {
                LinkClick?.Invoke(row, fieldName);
            }
        }
    }
}
