/*
 * OFC poker game type derived from the club game base, adding no members; its constructor passes
 * the poker transport and meta types unchanged to that base.
 */
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;


namespace Com.Torsatra.ServiceManager.Reports.Common.Games
{
    internal class BLOFCPokerGame : BLBaseClubGame
	{
		#region CONSTRUCTORS
		public BLOFCPokerGame(TOFCPokerGame pokerGame, ServerConstants.BLGameMetaTypes gameMetaTypes)
			: 
            base(pokerGame, gameMetaTypes)
		{
		}
		#endregion CONSTRUCTORS
	}
}
