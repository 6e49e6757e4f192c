/*
 * Shows a fold-with-strong-hand suspicion as a nickname plus one CardsCombinationViewModel for
 * each combination in the given list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions
{
	class FoldWithStrongHandSuspicionViewModel : PlayerSuspicionViewModel
	{
		public ObservableCollection<CardsCombinationViewModel> Combinations { get; }

		public FoldWithStrongHandSuspicionViewModel(CardsCombinationsList cardsCombinations, string nickname)
			: base(nickname)
		{
			// The collection is filled once, in the list's order; later changes to the list are
			// not picked up.
			Combinations = new ObservableCollection<CardsCombinationViewModel>(cardsCombinations.Combinations.Select(cardsCombination => new CardsCombinationViewModel(cardsCombination)));
		}
	}
}
