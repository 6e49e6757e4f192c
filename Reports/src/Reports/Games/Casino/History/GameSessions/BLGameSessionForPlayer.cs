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
	[ClassVersion("1.22")]
	class BLGameSessionForPlayer : BLGameSession
	{
		protected BLGameSessionForPlayer(TPlayerGameSession session, IServer server) : base(session, server)
		{ }

		/// <summary>
		/// Builds a new array on each call, so a caller can change it without affecting later
		/// calls. The three player fields use nameof, so renaming those members is caught at
		/// compile time; the quoted names are not checked.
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
				"Comppoints",
				"Comment",
				"IpAddresses",
				"LoginDeviceIds",
				"Clients",
				"OperatingSystems"
			};
		}

		protected BLGameSessionForPlayer()
		{ }
	}
}
