/*
 * Drives the details pane for one selected suspicious hand. The pane holds the hero's nickname,
 * the suspicion list, a one-row grid of common hand info and a two-row grid that compares hero and
 * winner. Init prepares the two grids. SetData then fills every part from the same report.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators.Base;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details
{
	class SuspiciousPokerHandDetailsViewModel : BaseViewModel
	{
		private string playerNickName;

		public ReportViewModel CommonViewModel { get; }

		public ReportViewModel PersonalViewModel { get; }

		public PlayerSuspicionsListViewModel PlayerSuspicionsListViewModel { get; }

		public string PlayerNickName
		{
			get => playerNickName;
			private set => SetPropertyValue(ref playerNickName, value);
		}

		public SuspiciousPokerHandDetailsViewModel(
			PlayerSuspicionsListViewModel playerSuspicionsListViewModel,
			ReportViewModel commonViewModel,
			ReportViewModel personalViewModel)
		{
			CommonViewModel = commonViewModel;
			PersonalViewModel = personalViewModel;
			PlayerSuspicionsListViewModel = playerSuspicionsListViewModel;
		}

		/// <summary>
		/// Only the two grids are initialised here; the suspicion list is ready from its
		/// constructor.
		/// </summary>
		public void Init()
		{
			CommonViewModel.Init();
			PersonalViewModel.Init();
		}

		/// <summary>
		/// Feeds one hand to every part. The personal grid always gets two rows in a fixed order:
		/// the hero from HeroInfo first, then the winner from OpponentInfo.
		/// </summary>
		public void SetData(SuspiciousPokerHandReport suspiciousPokerHand)
		{
			PlayerNickName = suspiciousPokerHand.HeroNickname;
			PlayerSuspicionsListViewModel.SetData(suspiciousPokerHand);
			CommonViewModel.RefreshData(new[] { new SuspiciousPokerHandCommonInfoReport(suspiciousPokerHand) });
			PersonalViewModel.RefreshData(new[]
			{
				new SuspiciousPokerHandGamerInfoReport("Hero", suspiciousPokerHand.HeroInfo),
				new SuspiciousPokerHandGamerInfoReport("Winner", suspiciousPokerHand.OpponentInfo)
			});
		}
	}
}
