using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The current report: its rows as a grid or one object as a card, and the state of its load.
    /// </summary>
    public class GridNavigatorViewModel : BaseViewModel
    {
        private object card;
        private IReadOnlyList<KeyValuePair<string, object>> cardFields = new KeyValuePair<string, object>[0];
        private ILongTimeCallService callService;
        private bool isLoading;
        private double? progress;
        private IReadOnlyList<BaseToolItemViewModel> toolItems = new BaseToolItemViewModel[0];
        private IReadOnlyList<FilterFieldViewModel> filterFields = new FilterFieldViewModel[0];
        private MasterDetailReportViewModel masterDetail;

        public GridNavigatorViewModel()
        {
            ReportGrid.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(SelectedRows))
                {
                    RaisePropertyChanged(nameof(SelectedRows));
                }
            };
            CancelCommand = new DelegateCommand(() => callService?.CancelCall());
            ApplyFilterCommand = new DelegateCommand(() =>
            {
                foreach (var field in FilterFields)
                {
                    field.Apply();
                }
                FilterApplied?.Invoke();
            });
        }

        public event Action<object> RowDoubleClick
        {
            add => ReportGrid.RowDoubleClick += value;
            remove => ReportGrid.RowDoubleClick -= value;
        }

        public event Action<object, string> LinkClick
        {
            add => ReportGrid.LinkClick += value;
            remove => ReportGrid.LinkClick -= value;
        }

        /// <summary>
        /// Raised when the filter's fields were written by Apply.
        /// </summary>
        public event Action FilterApplied;

        public ReportGridViewModel ReportGrid { get; } = new ReportGridViewModel();

        public bool IsCard => card != null;

        /// <summary>
        /// Caption and value of each shown property of the card's object.
        /// </summary>
        public IReadOnlyList<KeyValuePair<string, object>> CardFields
        {
            get => cardFields;
            private set => SetPropertyValue(ref cardFields, value);
        }

        public IReadOnlyList<object> SelectedRows => IsCard ? new[] { card } : ReportGrid.SelectedRows;

        public bool IsLoading
        {
            get => isLoading;
            private set => SetPropertyValue(ref isLoading, value);
        }

        /// <summary>
        /// Progress of the load in percent; null while unknown.
        /// </summary>
        public double? Progress
        {
            get => progress;
            private set => SetPropertyValue(ref progress, value);
        }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// The report's actions, shown above the grid.
        /// </summary>
        public IReadOnlyList<BaseToolItemViewModel> ToolItems
        {
            get => toolItems;
            set => SetPropertyValue(ref toolItems, value);
        }

        /// <summary>
        /// The fields of the report's filter, shown above the grid; none when it shows no filter.
        /// </summary>
        public IReadOnlyList<FilterFieldViewModel> FilterFields
        {
            get => filterFields;
            set => SetPropertyValue(ref filterFields, value);
        }

        public ICommand ApplyFilterCommand { get; }

        /// <summary>
        /// The report's own view model over the grid, such as one whose details follow the
        /// selection; null shows the grid alone.
        /// </summary>
        public MasterDetailReportViewModel MasterDetail
        {
            get => masterDetail;
            set
            {
                masterDetail?.Detach();
                SetPropertyValue(ref masterDetail, value);
            }
        }

        public void ShowList(IEnumerable rows, Type rowType, IEnumerable<string> hiddenColumns = null, IServer server = null)
        {
            SetCard(null);
            ReportGrid.ShowRows(rows, rowType, hiddenColumns, server);
        }

        public void ShowCard(object row, IEnumerable<string> hiddenProperties = null)
        {
            CardFields = ReportColumn.FromType(row.GetType(), hiddenProperties, (row as BLBase)?.Server)
                .Where(column => column.Visible)
                .Select(column => new KeyValuePair<string, object>(column.Caption, column.GetValue(row)))
                .ToList();
            SetCard(row);
        }

        /// <summary>
        /// Shows the load of the service as running, with its progress; null ends it.
        /// </summary>
        public void SetLoading(ILongTimeCallService service)
        {
            callService = service;
            IsLoading = service != null;
            UpdateProgress();
        }

        public void UpdateProgress()
        {
            Progress = callService?.Progress;
        }

        private void SetCard(object row)
        {
            card = row;
            RaisePropertyChanged(nameof(IsCard));
            RaisePropertyChanged(nameof(SelectedRows));
        }
    }
}
