/*
 * Wraps one cards combination for display by copying its name and cards string once at
 * construction, so later changes to the source object do not show here.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	class CardsCombinationViewModel : BaseViewModel
	{
		public CardsCombinationViewModel(CardsCombination cardsCombination)
		{
			CombinationName = cardsCombination.CombinationName;
			CombinationCards = cardsCombination.Cards;
		}

		public string CombinationName { get; }

		public string CombinationCards { get; }
	}
}
