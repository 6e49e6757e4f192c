/*
 * Opens the detailed hand history of the selected suspicious hand, using its game session id and
 * server; the selected object must be a SuspiciousPokerHandReport or the cast throws.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.HandsHistory;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
	class ViewSuspiciousPokerHandHistoryAction : BaseViewDetailedHandHistoryAction
	{
		protected override void Execute(BLBase selectedObject)
		{
			var suspiciousPokerHand = (SuspiciousPokerHandReport)selectedObject;
			DetailedHandHistoryService.ViewPlayerHandHistory(suspiciousPokerHand.GameSessionId, suspiciousPokerHand.Server);
		}
	}
}
