/*
 * Carries a nickname and the single equity value for a fold-with-big-equity suspicion, fixed at
 * construction.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public class FoldWithBigEquitySuspicionViewModel : PlayerSuspicionViewModel
	{
		public decimal Equity { get; }

		public FoldWithBigEquitySuspicionViewModel(decimal equity, string nickname)
			: base(nickname)
		{
			Equity = equity;
		}
	}
}
