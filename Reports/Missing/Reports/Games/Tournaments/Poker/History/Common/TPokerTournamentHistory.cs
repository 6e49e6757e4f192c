/*
 * Field shapes the transport layer uses for a poker tournament history row. Money figures arrive
 * as TPocketMoney, an amount tied to a wallet and a pocket. Of these fields,
 * BLBaseTournamentHistory reads the name, setting, status, start, attributes, registered count and
 * the five buy-in amounts.
 */
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// An amount the server counts in a wallet's pocket.
    /// </summary>
    public class TPocketMoney
    {
        public decimal amount;

        public TGuid wallet;

        public TGuid pocket;
    }

    public class TBaseCanceledTournamentStatusDetails
    {
        public string reason;
    }

    public class TPokerTournamentHistory : TBaseObject
    {
        public string name;

        public TGuid settingsId;

        /// <summary>
        /// Carries the TournamentStatus number; readers cast it without a check.
        /// </summary>
        public int status;

        public DateTime? startDate;

        /// <summary>
        /// May be null; BLBaseTournamentHistory turns a null into an empty list.
        /// </summary>
        public TGuid[] attributes;

        /// <summary>
        /// Registered and players are separate counts; the base history row reads only registered.
        /// </summary>
        public int registered;

        public int players;

        public int minPlayers;

        public int knockoutCount;

        public int paytableEntries;

        public int newMultistageEntries;

        public int additionalEntries;

        public TGuid payoutTableType;

        public TBaseCanceledTournamentStatusDetails canceledTournamentStatusDetails;

        public TPocketMoney buyInCost;

        public TPocketMoney buyInPrizeFee;

        public TPocketMoney buyInFee;

        public TPocketMoney totalBuyIn;

        public TPocketMoney totalBuyInFee;

        public TPocketMoney overlay;

        public TPocketMoney addonCost;

        public TPocketMoney addonPrizeFee;

        public TPocketMoney addonFee;

        public TPocketMoney rebuyCost;

        public TPocketMoney rebuyPrizeFee;

        public TPocketMoney rebuyFee;

        public TPocketMoney totalFee;

        public TPocketMoney totalRebuyFee;

        public TPocketMoney totalAddonFee;

        public TPocketMoney totalAdditionalBuyInFee;

        public TPocketMoney totalAddonPrizeFee;

        public TPocketMoney totalRebuyPrizeFee;

        public TPocketMoney totalAdditionalBuyInPrizeFee;

        public TPocketMoney knockoutBounty;

        public TPocketMoney knockoutPool;

        public TPocketMoney prizePool;

        public TPocketMoney totalPrizeFee;

        public TPocketMoney buyInBountyJpFee;

        public TPocketMoney additionalPrizes;

        public TPocketMoney guarantedPrize;

        public TPocketMoney multiStageFee;

        public TPocketMoney overlayActual;

        public TPocketMoney actualFee;

        public TPocketMoney returnedFee;

        public TPocketMoney overlayFee;
    }
}
