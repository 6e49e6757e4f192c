/*
 * Master-detail view model for the suspicious hand report. SetDetails receives the selected rows,
 * passes the first selected hand to the details view model and sets ShowDetails, so the view can
 * hide the pane when nothing is selected.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base.MasterDetail;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Grid.Wpf;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View
{
	class SuspiciousPokerHandViewModel : MasterDetailReportViewModel
	{
		private bool showDetails;

		public SuspiciousPokerHandDetailsViewModel PokerHandDetailsViewModel { get; }

		public SuspiciousPokerHandViewModel(
			ReportGridViewModel reportGridViewModel,
			SuspiciousPokerHandDetailsViewModel suspiciousPokerHandDetailsViewModel)
			: base(reportGridViewModel)
		{
			PokerHandDetailsViewModel = suspiciousPokerHandDetailsViewModel;
		}

		public bool ShowDetails
		{
			get => showDetails;
			set => SetPropertyValue(ref showDetails, value);
		}

		/// <summary>
		/// When several rows are selected, only the first is shown, and every selected object must
		/// be a SuspiciousPokerHandReport or Cast throws. An empty selection only sets ShowDetails
		/// to false and leaves the last hand's data in the details view model.
		/// </summary>
		protected override void SetDetails(IReadOnlyList<BLBase> selectedObjects)
		{
			if (selectedObjects.Any())
			{
				var suspiciousPokerHand = selectedObjects.Cast<SuspiciousPokerHandReport>().First();

				PokerHandDetailsViewModel.SetData(suspiciousPokerHand);
				ShowDetails = true;
				return;
			}

			ShowDetails = false;
		}
	}
}
