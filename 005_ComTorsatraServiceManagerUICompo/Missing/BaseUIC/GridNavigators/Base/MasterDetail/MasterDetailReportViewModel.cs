using System.Collections.Generic;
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
            reportGridViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ReportGridViewModel.SelectedRows))
                {
                    SetDetails(reportGridViewModel.SelectedRows.OfType<BLBase>().ToList());
                }
            };
        }

        public ReportGridViewModel ReportGridViewModel { get; }

        protected abstract void SetDetails(IReadOnlyList<BLBase> selectedObjects);
    }
}
