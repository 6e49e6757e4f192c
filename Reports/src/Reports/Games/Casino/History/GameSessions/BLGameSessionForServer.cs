/*
 * A BLGameSession subclass that adds no state and overrides only GetOrderProperties, which returns
 * a fixed sequence of property names.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.General.Languages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions
{
	[ClassVersion("1.21")]
	class BLGameSessionForServer : BLGameSession
	{
		protected BLGameSessionForServer(TPlayerGameSession session, IServer server) : base(session, server)
		{ }

		/// <summary>
		/// Matches the player variant's sequence except for JackpotFee, placed between
		/// GainLossPercent and Comppoints. The quoted names are plain strings, so renaming one of
		/// those properties must be copied here by hand.
		/// </summary>
		public override string[] GetOrderProperties()
		{
			return new string[] {
				"GameSessionId",
				"StartDate",
				"EndDate",
				"Face",
				"AvailabilityTypeName",
				"Game",
				"CurrencyCode",
				"GameTable",
				"RoomName",
				"RoundsCount",
				nameof(PlayerShortId),
				nameof(PlayerLogin),
				nameof(PlayerNickname),
				"InitialBalance",
				"BuyIn",
				"Bets",
				"Payouts",
				"Payout",
				"ClosingBalance",
				"GainLossAmount",
				"GainLossPercent",
				"JackpotFee",
				"Comppoints",
				"Comment",
				"IpAddresses",
				"LoginDeviceIds",
				"Clients",
				"OperatingSystems"
			};
		}

		protected BLGameSessionForServer()
		{ }
	}
}
