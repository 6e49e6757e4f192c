/*
 * Builds the read-only history row for a sit'n'go tournament from a TPokerTournamentHistory
 * transport. The constructor first passes it to the base class. It then converts every transport
 * money field through one wallet pocket and groups the results into detail objects: buy-in, rebuy
 * and addon costs, prize pool, overlay, fees, knockout pool and entry counts. The report shows
 * these as attributed properties. Several inputs (BuyInCost, BuyInFee, Status, RegisteredPlayers,
 * Attributes, SettingsId, nameLink) come from the base class, which C# initialises before this
 * constructor body runs.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.DistributePrizes;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.DistributePrizes.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo
{
    internal abstract class BLBaseSitNGoHistory : BLBaseTournamentHistory
    {
        /// <summary>
        /// The pocket used by every money conversion in the constructor, taken once from
        /// Constants.WalletPocket.
        /// </summary>
        protected readonly BLWalletPocket walletPocket;

        protected BLBaseSitNGoHistory(TPokerTournamentHistory transport, IServer server) : base(transport, server)
        {
            // This has to stay the first statement, because each GetMoney call below reads
            // walletPocket; moved later, the earlier conversions would receive an unset pocket.
            walletPocket = Constants.WalletPocket;
            Money overlay = GetMoney(transport.overlay);
            Money addonCost = GetMoney(transport.addonCost);
            Money addonPrizeFee = GetMoney(transport.addonPrizeFee);
            Money addonFee = GetMoney(transport.addonFee);
            Money rebuyCost = GetMoney(transport.rebuyCost);
            Money rebuyPrizeFee = GetMoney(transport.rebuyPrizeFee);
            Money rebuyFee = GetMoney(transport.rebuyFee);
            Money totalFee = GetMoney(transport.totalFee);
            Money totalRebuyFee = GetMoney(transport.totalRebuyFee);
            Money totalAddonFee = GetMoney(transport.totalAddonFee);
            Money totalAdditionalBuyInFee = GetMoney(transport.totalAdditionalBuyInFee);
            // The three public totals take the prize-fee parts (totalAddonPrizeFee,
            // totalRebuyPrizeFee, totalAdditionalBuyInPrizeFee), not the fee totals, which are
            // kept in locals for TotalFeesDetails.
            TotalAddon = GetMoney(transport.totalAddonPrizeFee);
            TotalRebuy = GetMoney(transport.totalRebuyPrizeFee);
            TotalAdditionalBuyIn = GetMoney(transport.totalAdditionalBuyInPrizeFee);
            Money knockoutBounty = GetMoney(transport.knockoutBounty);
            Money knockoutPool = GetMoney(transport.knockoutPool);
            Money prizePool = GetMoney(transport.prizePool);
            int knockoutCount = transport.knockoutCount;
            Money totalPrizeFee = GetMoney(transport.totalPrizeFee);
            // Calls the converter directly with the same pocket and false flag that GetMoney
            // passes, so the result matches a GetMoney call.
            Money buyInBounty = TLConverter.GetMoney(transport.buyInBountyJpFee, walletPocket, false);
            // BuyInCost, BuyInPrizeFee, BuyInFee and Attributes are base-class members already
            // filled by the base constructor.
            BuyInCostDetails = new BuyInCostDetails(BuyInCost, BuyInPrizeFee, BuyInFee, knockoutBounty, buyInBounty, Attributes);
            RebuyCostDetails = new RebuyCostDetails(rebuyCost, rebuyPrizeFee, rebuyFee);
            AddonCostDetails = new AddonCostDetails(addonCost, addonPrizeFee, addonFee);
            // TotalRebuy, TotalAddon and TotalAdditionalBuyIn are read here, so they must be
            // assigned above this line.
            TotalBuyInsDetails = new TotalBuyInsDetails(totalPrizeFee, TotalBuyIn, TotalRebuy, TotalAddon, TotalAdditionalBuyIn);
            Money additionalPrizes = GetMoney(transport.additionalPrizes);
            PrizePoolDetails = new PrizePoolDetails(prizePool, totalPrizeFee, overlay, additionalPrizes);
            Money guaranteedPrize = GetMoney(transport.guarantedPrize);
            GuaranteedPrize = new MoneyReportValue(guaranteedPrize);
            // Only the CanceledAfter status marks the overlay as being in overlay state; every
            // other status passes false.
            bool isOverlayState = Status == TournamentStatus.CanceledAfter;
            OverlayDetails = new OverlayGuaranteedPrize(overlay, guaranteedPrize, totalPrizeFee, isOverlayState, knockoutPool);
            Money multiStageFee = GetMoney(transport.multiStageFee);
            TotalFeesDetails = new TotalFeesDetails(totalFee, TotalBuyInFee, totalRebuyFee, totalAddonFee, totalAdditionalBuyInFee, multiStageFee);
            KnockoutPoolDetails = new KnockoutPoolDetails(knockoutPool, knockoutCount);
            // Entries and players differ only in their count source: base RegisteredPlayers here,
            // transport.players below, each paired with the same transport.minPlayers.
            TotalEntries = new RegisteredPlayersAndPlayersDetails(RegisteredPlayers, transport.minPlayers);
            TotalPlayers = new RegisteredPlayersAndPlayersDetails(transport.players, transport.minPlayers);
            BLBaseGUID blPayoutStructure = TLConverterBase.GetBaseGUID(transport.payoutTableType);
            // True only when the payout table GUID equals the CashByPlace constant; any other
            // structure type gives false.
            bool isCashByPlace = Constants.PayoutStructureTypes.CashByPlace.Equals(blPayoutStructure);
            TotalEntriesForPaytable = new TotalEntriesDetails(transport.paytableEntries, isCashByPlace, transport.registered, transport.newMultistageEntries, transport.additionalEntries);
            TBaseCanceledTournamentStatusDetails canceledTournamentStatus = transport.canceledTournamentStatusDetails;
            // A null transport section leaves the property null and skips the converter, so
            // readers must handle null.
            CanceledTournamentStatusDetails = canceledTournamentStatus == null ? null : CanceledTournamentStatusDetailsTransportConverter.Create(canceledTournamentStatus, server);
            Money overlayActual = GetMoney(transport.overlayActual);
            Money actualFee = GetMoney(transport.actualFee);
            Money returnedFee = GetMoney(transport.returnedFee);
            // OverlayFee is assigned before the two objects below, which both take it:
            // ActualOverlay pairs it with planned and actual overlay, and ActualFees pairs it with
            // actual, total and returned fees.
            OverlayFee = GetMoney(transport.overlayFee);
            ActualOverlay = new ActualOverlayDetails(overlayActual, overlay, OverlayFee);
            ActualFees = new ActualFeesDetails(actualFee, totalFee, OverlayFee, returnedFee);
        }

        /// <summary>
        /// Leaves walletPocket and every get-only property at its default, null for the reference
        /// types.
        /// </summary>
        protected BLBaseSitNGoHistory()
        {
        }

        /// <summary>
        /// Converts one transport money value with the shared walletPocket, passing the false flag
        /// unchanged.
        /// </summary>
        private Money GetMoney(TPocketMoney pocketMoney)
        {
            return TLConverter.GetMoney(pocketMoney, walletPocket, false);
        }

        /// <summary>
        /// Rebuys, addons and additional buy-ins are marked DefaultHidden; the last also carries
        /// the TICKETS feature key.
        /// </summary>
        [CommonCategory]
        [DisplayText("Rebuys amount")]
        [DefaultHidden]
        public Money TotalRebuy { get; }

        [CommonCategory]
        [DisplayText("Addons amount")]
        [DefaultHidden]
        public Money TotalAddon { get; }

        [CommonCategory]
        [DisplayText("Additional buy-ins amount")]
        [DefaultHidden]
        [Feature(FeatureKeys.TICKETS)]
        public Money TotalAdditionalBuyIn { get; }

        /// <summary>
        /// Exposes the base SettingsId under a sit'n'go label; no separate value is stored.
        /// </summary>
        [CommonCategory]
        [DisplayText("Sit'n'go setting ID")]
        public BLBaseGUID SitNGoSettingId
        {
            get { return SettingsId; }
        }

        [CommonCategory]
        [DisplayText(" - Overlay")]
        public OverlayGuaranteedPrize OverlayDetails { get; }

        /// <summary>
        /// ActualOverlay and ActualFees both carry the OVERLAY_COMPENSATION feature key.
        /// </summary>
        [CommonCategory]
        [DisplayText("Actual overlay")]
        [Feature(FeatureKeys.OVERLAY_COMPENSATION)]
        public ActualOverlayDetails ActualOverlay { get; }

        [CommonCategory]
        [DisplayText("Actual fees")]
        [Feature(FeatureKeys.OVERLAY_COMPENSATION)]
        public ActualFeesDetails ActualFees { get; }

        [CommonCategory]
        [DisplayText("GTD")]
        public MoneyReportValue GuaranteedPrize { get; }

        [CommonCategory]
        [DisplayText("Buy-in cost")]
        public BuyInCostDetails BuyInCostDetails { get; }

        [CommonCategory]
        [DisplayText("Rebuy cost")]
        public RebuyCostDetails RebuyCostDetails { get; }

        [CommonCategory]
        [DisplayText("Addon cost")]
        public AddonCostDetails AddonCostDetails { get; }

        [CommonCategory]
        [DisplayText("Prize pool")]
        public PrizePoolDetails PrizePoolDetails { get; }

        /// <summary>
        /// The label abbreviates buy-ins, rebuys and addons, the totals grouped in
        /// TotalBuyInsDetails.
        /// </summary>
        [CommonCategory]
        [DisplayText("- B+R+A")]
        public TotalBuyInsDetails TotalBuyInsDetails { get; }

        [CommonCategory]
        [DisplayText("Knockout pool")]
        [Feature(FeatureKeys.KNOCKOUT_TOURNAMENTS)]
        public KnockoutPoolDetails KnockoutPoolDetails { get; }

        [CommonCategory]
        [DisplayText("Total fees")]
        public TotalFeesDetails TotalFeesDetails { get; }

        [CommonCategory]
        [DisplayText("Total entries")]
        public RegisteredPlayersAndPlayersDetails TotalEntries { get; }

        [CommonCategory]
        [DisplayText("Total players")]
        public RegisteredPlayersAndPlayersDetails TotalPlayers { get; }

        [CommonCategory]
        [DisplayText("Total entries for paytable")]
        [DefaultHidden]
        public TotalEntriesDetails TotalEntriesForPaytable { get; }

        /// <summary>
        /// Returns the base-class nameLink field unchanged.
        /// </summary>
        [CommonCategory]
        [DisplayText("Name")]
        [ShowLinkButton(false)]
        public ExplorerLink NameLink
        {
            get { return nameLink; }
        }

        /// <summary>
        /// OverlayFee and CanceledTournamentStatusDetails carry no category or display attributes,
        /// unlike the properties above.
        /// </summary>
        public Money OverlayFee { get; }

        public CanceledTournamentStatusDetails CanceledTournamentStatusDetails { get; }

        /// <summary>
        /// Names the NameLink property by string, so renaming that property requires changing this
        /// value too.
        /// </summary>
        public override string DefaultExplorer => "NameLink";
    }
}
