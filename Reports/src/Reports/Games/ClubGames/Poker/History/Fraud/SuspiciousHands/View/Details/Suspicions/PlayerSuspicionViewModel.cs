/*
 * Base of every suspicion view model; it gives each one a nickname that is fixed at construction.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	public abstract class PlayerSuspicionViewModel : UIComponents.WPF.BaseViewModel
	{
		public string Nickname { get; }

		protected PlayerSuspicionViewModel(string nickname)
		{
			Nickname = nickname;
		}
	}
}
