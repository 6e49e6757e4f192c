using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail
{
    /// <summary>
    /// A report grid whose selection drives a details part.
    /// </summary>
    public abstract class MasterDetailReportViewModel : BaseViewModel
    {
        protected MasterDetailReportViewModel(ReportGridViewModel reportGridViewModel)
        {
            ReportGridViewModel = reportGridViewModel;
            reportGridViewModel.PropertyChanged += OnGridPropertyChanged;
        }

        public ReportGridViewModel ReportGridViewModel { get; }

        /// <summary>
        /// Stops following the grid's selection, once another report is shown in it.
        /// </summary>
        public void Detach()
        {
            ReportGridViewModel.PropertyChanged -= OnGridPropertyChanged;
        }

        private void OnGridPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ReportGridViewModel.SelectedRows))
            {
                SetDetails(ReportGridViewModel.SelectedRows.OfType<BLBase>().ToList());
            }
        }

        protected abstract void SetDetails(IReadOnlyList<BLBase> selectedObjects);
    }
}
