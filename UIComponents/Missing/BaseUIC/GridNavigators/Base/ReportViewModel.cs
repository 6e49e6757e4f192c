using System;
using System.Collections;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base
{
    /// <summary>
    /// A small grid of rows of one type that its owner hands in, such as a details part.
    /// </summary>
    public class ReportViewModel : BaseViewModel
    {
        private readonly Type rowType;

        public ReportViewModel(Type rowType)
        {
            this.rowType = rowType;
        }

        public ReportGridViewModel ReportGridViewModel { get; } = new ReportGridViewModel();

        public void Init()
        {
            RefreshData(new object[0]);
        }

        public void RefreshData(IEnumerable rows)
        {
            ReportGridViewModel.ShowRows(rows, rowType);
        }
    }
}
