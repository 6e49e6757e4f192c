/*
 * Code-behind for a WPF master-detail report view that overrides a base-class hook to return the
 * grid declared in its XAML.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.OpponentsList.View
{
    using ReportGridView = Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf.ReportGridView;

    public partial class OpponentsListReportView : MasterDetailReportView
    {
        public OpponentsListReportView()
        {
            InitializeComponent();
        }

        protected override ReportGridView GetReportGridView()
        {
            // This resolves to the field generated from the XAML element of that name, not the
            // type alias, and is null until InitializeComponent has run.
            return ReportGridView;
        }
    }
}
