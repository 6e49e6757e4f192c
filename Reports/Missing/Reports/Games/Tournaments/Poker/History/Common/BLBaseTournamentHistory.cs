/*
 * Base report row for a played tournament, filled from a TPokerTournamentHistory transport. The
 * constructor copies the common fields, converts the money amounts in the wallet pocket from
 * Constants, and builds the name link. Derived rows add their own figures and may override
 * Explorer to open a different explorer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common
{
    /// <summary>
    /// A played tournament: its name (a link to its explorer), setting, status, buy-in and players.
    /// </summary>
    internal abstract class BLBaseTournamentHistory : BLReportBase
    {
        protected readonly ExplorerLink nameLink;

        /// <summary>
        /// Leaves every property at its default and the name link null.
        /// </summary>
        protected BLBaseTournamentHistory()
        {
        }

        protected BLBaseTournamentHistory(TPokerTournamentHistory transport, IServer server) : base(transport, server)
        {
            var pocket = Constants.WalletPocket;
            Name = transport.name;
            // Name must be set before this line. Explorer is a virtual call made from the
            // constructor, so an override runs before its own class's constructor body and must
            // not read fields that body sets.
            nameLink = new ExplorerLink(Explorer, Guid, Name, true);
            SettingsId = transport.settingsId.GetBaseGUID();
            Status = (TournamentStatus)transport.status;
            StartDate = transport.startDate;
            // A null attribute array becomes an empty list.
            Attributes = (transport.attributes ?? new TGuid[0]).Select(TLConverter.GetBaseGUID).ToList();
            RegisteredPlayers = transport.registered;
            BuyInCost = TLConverter.GetMoney(transport.buyInCost, pocket, false);
            BuyInPrizeFee = TLConverter.GetMoney(transport.buyInPrizeFee, pocket, false);
            BuyInFee = TLConverter.GetMoney(transport.buyInFee, pocket, false);
            TotalBuyIn = TLConverter.GetMoney(transport.totalBuyIn, pocket, false);
            TotalBuyInFee = TLConverter.GetMoney(transport.totalBuyInFee, pocket, false);
        }

        public string Name { get; }

        /// <summary>
        /// The explorer the name opens.
        /// </summary>
        protected virtual string Explorer => ExplorerType.TOURNAMENT_EXPLORER_ID;

        public BLBaseGUID SettingsId { get; }

        [CommonCategory]
        [DisplayText("Status")]
        public TournamentStatus Status { get; }

        [CommonCategory]
        [DisplayText("Start date")]
        public DateTime? StartDate { get; }

        public IReadOnlyList<BLBaseGUID> Attributes { get; }

        [CommonCategory]
        [DisplayText("Registered players")]
        public int RegisteredPlayers { get; }

        public Money BuyInCost { get; }

        public Money BuyInPrizeFee { get; }

        public Money BuyInFee { get; }

        [CommonCategory]
        [DisplayText("Buy-ins amount")]
        [DefaultHidden]
        public Money TotalBuyIn { get; }

        public Money TotalBuyInFee { get; }

        public override string GetCaption()
        {
            return Name;
        }

        public override string[] GetOrderProperties()
        {
            // Rows order by start date. The string must match the property name, so renaming
            // StartDate means changing it here too.
            return new[] { "StartDate" };
        }
    }
}
