using System.Windows.Controls;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail
{
    /// <summary>
    /// View of a MasterDetailReportViewModel: gives the subclass's grid the grid view model.
    /// </summary>
    public abstract class MasterDetailReportView : UserControl
    {
        protected MasterDetailReportView()
        {
            DataContextChanged += (sender, e) =>
            {
                var reportGridView = GetReportGridView();
                if (reportGridView != null)
                {
                    reportGridView.DataContext = (e.NewValue as MasterDetailReportViewModel)?.ReportGridViewModel;
                }
            };
        }

        protected abstract ReportGridView GetReportGridView();
    }
}
