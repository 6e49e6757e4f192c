/*
 * Casino game type that adds no members of its own; its constructor passes the transport and meta
 * types unchanged to the base class.
 */
using Com.Torsatra.ServiceManager.TransportLayer;


namespace Com.Torsatra.ServiceManager.Reports.Common.Games
{
    internal class BLCasinoGame : BLBaseGame
	{
 		#region CONSTRUCTORS
		public BLCasinoGame(TCasinoGame transport, ServerConstants.BLGameMetaTypes gameMetaTypes)
			: 
            base(transport, gameMetaTypes)
        {
		}
		#endregion CONSTRUCTORS
	}
}
