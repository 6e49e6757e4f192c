/*
 * Holds the value types behind tournament history cells. Each class passes its headline figure to
 * ReportValue and keeps the figures that make it up as read-only properties, set once from the
 * constructor. They carry no logic, so any sum or rule tying the parts to the headline comes from
 * whoever builds them.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Common
{
    /// <summary>
    /// The cells of a tournament history row: each shows its first figure and keeps the others
    /// that make it up.
    /// </summary>
    internal class MoneyReportValue : ReportValue<Money>
    {
        /// <summary>
        /// A money cell with no breakdown, for figures that have no parts.
        /// </summary>
        public MoneyReportValue(Money value) : base(value)
        {
        }
    }

    /// <summary>
    /// The cost is the shown value. Attributes keeps the reference to the list given, so the
    /// caller's list is shared, not copied.
    /// </summary>
    internal class BuyInCostDetails(Money cost, Money prizeFee, Money fee, Money knockoutBounty, Money bountyJackpotFee, IReadOnlyList<BLBaseGUID> attributes)
        : ReportValue<Money>(cost)
    {
        public Money PrizeFee { get; } = prizeFee;

        public Money Fee { get; } = fee;

        public Money KnockoutBounty { get; } = knockoutBounty;

        public Money BountyJackpotFee { get; } = bountyJackpotFee;

        public IReadOnlyList<BLBaseGUID> Attributes { get; } = attributes;
    }

    internal class RebuyCostDetails(Money cost, Money prizeFee, Money fee) : ReportValue<Money>(cost)
    {
        public Money PrizeFee { get; } = prizeFee;

        public Money Fee { get; } = fee;
    }

    internal class AddonCostDetails(Money cost, Money prizeFee, Money fee) : ReportValue<Money>(cost)
    {
        public Money PrizeFee { get; } = prizeFee;

        public Money Fee { get; } = fee;
    }

    /// <summary>
    /// The total is the shown value; the four parts are kept as passed, whether or not they add up
    /// to it.
    /// </summary>
    internal class TotalBuyInsDetails(Money total, Money buyIns, Money rebuys, Money addons, Money additionalBuyIns) : ReportValue<Money>(total)
    {
        public Money BuyIns { get; } = buyIns;

        public Money Rebuys { get; } = rebuys;

        public Money Addons { get; } = addons;

        public Money AdditionalBuyIns { get; } = additionalBuyIns;
    }

    internal class PrizePoolDetails(Money prizePool, Money totalPrizeFee, Money overlay, Money additionalPrizes) : ReportValue<Money>(prizePool)
    {
        public Money TotalPrizeFee { get; } = totalPrizeFee;

        public Money Overlay { get; } = overlay;

        public Money AdditionalPrizes { get; } = additionalPrizes;
    }

    /// <summary>
    /// The overlay the house paid to reach the guaranteed prize; IsOverlayState tells that the
    /// tournament was canceled after its start.
    /// </summary>
    internal class OverlayGuaranteedPrize(Money overlay, Money guaranteedPrize, Money totalPrizeFee, bool isOverlayState, Money knockoutPool)
        : ReportValue<Money>(overlay)
    {
        public Money GuaranteedPrize { get; } = guaranteedPrize;

        public Money TotalPrizeFee { get; } = totalPrizeFee;

        /// <summary>
        /// This flag is only carried here; the shown value is the overlay whatever the flag is.
        /// </summary>
        public bool IsOverlayState { get; } = isOverlayState;

        public Money KnockoutPool { get; } = knockoutPool;
    }

    /// <summary>
    /// The five fee parts sit beside the total; MultiStageFee appears only here and not in the cost
    /// classes.
    /// </summary>
    internal class TotalFeesDetails(Money total, Money buyInFee, Money rebuyFee, Money addonFee, Money additionalBuyInFee, Money multiStageFee)
        : ReportValue<Money>(total)
    {
        public Money BuyInFee { get; } = buyInFee;

        public Money RebuyFee { get; } = rebuyFee;

        public Money AddonFee { get; } = addonFee;

        public Money AdditionalBuyInFee { get; } = additionalBuyInFee;

        public Money MultiStageFee { get; } = multiStageFee;
    }

    internal class KnockoutPoolDetails(Money pool, int knockoutCount) : ReportValue<Money>(pool)
    {
        public int KnockoutCount { get; } = knockoutCount;
    }

    /// <summary>
    /// The count is the shown value; MinPlayers is kept with it as a second figure.
    /// </summary>
    internal class RegisteredPlayersAndPlayersDetails(int count, int minPlayers) : ReportValue<int>(count)
    {
        public int MinPlayers { get; } = minPlayers;
    }

    /// <summary>
    /// The entry count is shown. IsCashByPlace is a flag, not a figure, kept alongside the counts.
    /// </summary>
    internal class TotalEntriesDetails(int entries, bool isCashByPlace, int registered, int newMultistageEntries, int additionalEntries)
        : ReportValue<int>(entries)
    {
        public bool IsCashByPlace { get; } = isCashByPlace;

        public int Registered { get; } = registered;

        public int NewMultistageEntries { get; } = newMultistageEntries;

        public int AdditionalEntries { get; } = additionalEntries;
    }
}
