using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A player's session at a casino game table, with its money from start to close.
    /// </summary>
    public class TPlayerGameSession : TBaseObject
    {
        public long gameSessionId;

        public DateTime startDate;

        public DateTime? endDate;

        public string face;

        public string availabilityTypeName;

        public string game;

        public TGuid wallet;

        public string gameTable;

        public string roomName;

        public int roundsCount;

        public long playerShortId;

        public TGamer gamer;

        public TMoney initialBalance;

        public TMoney buyIn;

        public TMoney bets;

        public TMoney payouts;

        public double payout;

        public TMoney closingBalance;

        public TMoney gainLossAmount;

        public double gainLossPercent;

        public TMoney jackpotFee;

        public decimal comppoints;

        public string comment;

        public string[] ipAddresses;

        public string[] loginDeviceIds;

        public string[] clients;

        public string[] operatingSystems;
    }

    /// <summary>
    /// The sessions at the named table in the wallet; either left empty does not filter.
    /// </summary>
    public class TGameSessionsFilter : TBaseFilter
    {
        public string gameTable;

        public TGuid wallet;
    }
}
