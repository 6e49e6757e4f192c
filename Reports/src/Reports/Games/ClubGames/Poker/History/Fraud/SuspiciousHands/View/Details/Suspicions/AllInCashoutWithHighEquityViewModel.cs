/*
 * Holds a nickname with the visible and real equity shown for an all-in cashout suspicion, all set
 * once at construction.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public class AllInCashoutWithHighEquityViewModel : PlayerSuspicionViewModel
	{
		public decimal VisibleEquity { get; }

		public decimal RealEquity { get; }

		public AllInCashoutWithHighEquityViewModel(string nickname, decimal visibleEquity, decimal realEquity)
			: base(nickname)
		{
			VisibleEquity = visibleEquity;
			RealEquity = realEquity;
		}
	}
}
