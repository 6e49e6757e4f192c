/*
 * Holds a nickname and a flag telling whether the winner is also a new player, both fixed at
 * construction.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public class NewPlayerSuspicionViewModel : PlayerSuspicionViewModel
	{
		public bool IsWinnerNewPlayer { get; }

		public NewPlayerSuspicionViewModel(bool isWinnerNewPlayer, string nickname)
			: base(nickname)
		{
			IsWinnerNewPlayer = isWinnerNewPlayer;
		}
	}
}
