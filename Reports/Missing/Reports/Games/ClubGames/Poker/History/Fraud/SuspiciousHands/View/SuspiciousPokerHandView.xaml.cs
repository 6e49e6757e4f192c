using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View
{
    using ReportGridView = Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf.ReportGridView;

    /// <summary>
    /// The hands' grid with the selected hand's details beside it; its DataContext is a
    /// SuspiciousPokerHandViewModel.
    /// </summary>
    public partial class SuspiciousPokerHandView : MasterDetailReportView
    {
        public SuspiciousPokerHandView()
        {
            InitializeComponent();
        }

        protected override ReportGridView GetReportGridView()
        {
            return ReportGridView;
        }
    }
}
