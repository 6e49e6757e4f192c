/*
 * Wraps a poker game configuration transport as a read-only report object. The constructor copies
 * timing values from the transport's time config, animation flags from its animation configs, and
 * a few flags and counts straight from the transport, passing millisecond fields through
 * TLConverter. Attributes on each property give its label, description, category and the feature
 * it belongs to, and the nested category attributes fix the order of the categories.
 * GetOrderProperties sets the order of properties across those categories. The ticket reminder
 * block is built only when the server has both the tickets and email notification features, and
 * BLTicketExpirationReminderConfig converts that block to and from its transport form.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Utils;
using JetBrains.Annotations;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    [ClassVersion("1.21")]
    internal class BLPokerTimeoutsSettings : BLReportBase
    {
        /// <summary>
        /// Leaves every property at its default: null for the nullable values, false for the plain
        /// bools, zero for AllInCashoutPlayerEquity and no Notification.
        /// </summary>
        protected BLPokerTimeoutsSettings()
        {
        }

        /// <summary>
        /// transport, its timeConfig and animationConfigs, and the bustedKo, bustedNonKo and
        /// bombPot entries must all be non-null, because each is dereferenced without a check.
        /// </summary>
        protected BLPokerTimeoutsSettings(TCommonGameConfig transport, IServer server) : base(transport, server)
        {
            TTimeConfig timeConfig = transport.timeConfig;

            // Each millisecond field goes through TLConverter.GetTimeSpan and is stored in a
            // nullable TimeSpan property.
            TimeToBuyChips = TLConverter.GetTimeSpan(timeConfig.timeToBuyChipsMillis);
            TimeToPostStraddle = TLConverter.GetTimeSpan(timeConfig.timeToPostStraddleMillis);
            TimeToShowMuckPocketCards = TLConverter.GetTimeSpan(timeConfig.timeToShowMuckPocketCardsMillis);
            TimeoutToShowCanceledTournaments = TLConverter.GetTimeSpan(timeConfig.showCanceledTournamentsTimeoutMillis);
            DelayBeforeStartingFirstHand = TLConverter.GetTimeSpan(timeConfig.delayBeforeStartingFirstHandMillis);
            DelayBetweenHands = TLConverter.GetTimeSpan(timeConfig.delayBetweenHandsMillis);
            DelayAfterBettingRound = TLConverter.GetTimeSpan(timeConfig.delayAfterBettingRoundMillis);
            DelayAfterBettingRoundWhenAllGoAllIn = TLConverter.GetTimeSpan(timeConfig.delayAfterBettingRoundWhenAllGoAllInMillis);
            ShowWinnerCombination = TLConverter.GetTimeSpan(timeConfig.showWinnerCombinationMillis);
            ShowBbjAnimation = TLConverter.GetTimeSpan(timeConfig.showBbjAnimationMillis);

            TAnimationConfigs animations = transport.animationConfigs;
            // Busted and bomb pot animations keep only their enabled flag, so no other data on
            // those animation entries reaches this object.
            BustedKoAnimation = animations.bustedKo.enabled;
            BustedNonKoAnimation = animations.bustedNonKo.enabled;
            // ShowKoAnimation and ShowBountyJpAnimation take their durations from timeConfig, not
            // from animationConfigs, even though they are grouped with the animation settings.
            ShowKoAnimation = TLConverter.GetTimeSpan(timeConfig.showKoAnimationMillis);
            ShowBountyJpAnimation = TLConverter.GetTimeSpan(timeConfig.showBountyJpAnimationMillis);

            BuyInLimitPeriod = TLConverter.GetTimeSpan(timeConfig.buyInLimitPeriodMillis);

            // TLConverter.GetDecimal converts the equity into a non-nullable decimal, unlike the
            // nullable timing properties.
            AllInCashoutPlayerEquity = TLConverter.GetDecimal(transport.allInCashoutPlayerEquity);

            // The time limit comes from timeConfig but the hand count comes from the transport
            // itself, so the tuple pairs values from two sources, and either part can be null on
            // its own.
            KickInactivePlayersFromTable = new ValueTuple<TimeSpan?, int?>(TLConverter.GetTimeSpan(timeConfig.kickInactivePlayersFromTableAfterMillis), transport.kickInactivePlayersFromTableAfterHands);
            // This value and the two below are copied as raw integers, not converted to TimeSpan,
            // so they keep the unit their transport field names give: minutes for boost and sng,
            // and seconds for rematch acceptance.
            KickInactivePlayersFromBoost = timeConfig.kickInactivePlayersFromBoostAfterMinutes;

            UnregisterLoggedOutPlayersFromSng = timeConfig.unregisterLoggedOutPlayersFromSngAfterMinutes;
            RematchHuSng = transport.rematchInHuSng;
            TimeToAcceptRejectRematch = timeConfig.timeToAcceptRejectRematchSeconds;
            PlaySameSng = transport.playSameSng;

            ChineseDelayBetweenRounds = TLConverter.GetTimeSpan(timeConfig.chineseDelayBetweenRoundsMillis);
            ChineseShowWinnerCombination = TLConverter.GetTimeSpan(timeConfig.chineseShowWinnerCombinationMillis);
            ShowBombPotAnimation = animations.bombPot.enabled;

            // Both features are checked against this server, which matches the And feature
            // attribute on Notification; if either feature is off, or the transport has no
            // reminder config, Notification stays null.
            bool hasFeatureTickets = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.TICKETS), server);
            bool hasFeatureEmailNotification = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.EMAIL_NOTIFICATION), server);
            if (hasFeatureTickets && hasFeatureEmailNotification && transport.ticketExpirationReminderConfig != null)
            {
                Notification = new BLTicketExpirationReminderConfig(transport.ticketExpirationReminderConfig);
            }

            Anonymization = transport.anonymizeCashGameForObserver;
        }

        [TimeoutsCategory]
        [DisplayText("Time to buy chips:")]
        [DescriptionText("Time for making buy-in in cash games")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public TimeSpan? TimeToBuyChips { get; }

        [TimeoutsCategory]
        [DisplayText("Time to post straddle:")]
        [DescriptionText("Time for making straddle and restraddle bets")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public TimeSpan? TimeToPostStraddle { get; }

        [TimeoutsCategory]
        [DisplayText("Time to show/muck pocket cards:")]
        [DescriptionText("Time to decide whether to show pocket cards or muck them")]
        public TimeSpan? TimeToShowMuckPocketCards { get; }

        /// <summary>
        /// Unlike the other settings this property has a setter, so it can be changed after
        /// construction.
        /// </summary>
        [TimeoutsCategory]
        [DisplayText("Timeout to show canceled tournaments:")]
        [Feature(FeatureKeys.POKER_TOURNAMENTS)]
        public TimeSpan? TimeoutToShowCanceledTournaments { get; set; }

        [CardDealingDelaysCategory]
        [DisplayText("Delay before starting first hand:")]
        [DescriptionText("Delay before starting the first hand on table when players just took seat")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public TimeSpan? DelayBeforeStartingFirstHand { get; }

        [CardDealingDelaysCategory]
        [DisplayText("Delay between hands:")]
        [DescriptionText("Delay between end of hand and start of next one")]
        public TimeSpan? DelayBetweenHands { get; }

        [CardDealingDelaysCategory]
        [DisplayText("Delay after betting round:")]
        [DescriptionText("Delay after end of betting round before showing flop, turn and river or dealing pocket cards in stud games")]
        public TimeSpan? DelayAfterBettingRound { get; }

        [CardDealingDelaysCategory]
        [DisplayText("   ... when all go all-in:")]
        [DescriptionText("Delay after end of betting round before showing flop, turn and river or dealing pocket cards in stud games when all players go all-in only")]
        public TimeSpan? DelayAfterBettingRoundWhenAllGoAllIn { get; }

        [AnimationTimeCategory]
        [DisplayText("Show winner combination:")]
        [DescriptionText("Time for showing winner combination at the end of hand")]
        public TimeSpan? ShowWinnerCombination { get; }

        [AnimationTimeCategory]
        [DisplayText("Show BBJ animation:")]
        [DescriptionText("Time for showing BBJ animation at the end of hand when jackpot is hit")]
        [Feature(FeatureKeys.BAD_BEAT_JACKPOT)]
        public TimeSpan? ShowBbjAnimation { get; }

        [AnimationTimeCategory]
        [DisplayText("Busted player animation for non-KO tournaments:")]
        [Feature(FeatureKeys.KNOCKOUT_TOURNAMENTS)]
        public bool BustedNonKoAnimation { get; }

        [AnimationTimeCategory]
        [DisplayText("Busted player animation for KO tournaments:")]
        [Feature(FeatureKeys.KNOCKOUT_TOURNAMENTS)]
        public bool BustedKoAnimation { get; }

        [AnimationTimeCategory]
        [DisplayText("Show KO animation:")]
        [Feature(FeatureKeys.KNOCKOUT_TOURNAMENTS)]
        public TimeSpan? ShowKoAnimation { get; }

        [AnimationTimeCategory]
        [DisplayText("Show bounty JP animation:")]
        [Feature(FeatureKeys.BOUNTY_JACKPOT)]
        public TimeSpan? ShowBountyJpAnimation { get; }

        [AnimationTimeCategory]
        [DisplayText("Show bomb pot animation:")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public bool ShowBombPotAnimation { get; }

        [ObligationsCategory]
        [DisplayText("Buy-in limit period for short-stack:")]
        [DescriptionText("Period when player is unable to reenter a cash table with amount of buy-in less than previous stack")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public TimeSpan? BuyInLimitPeriod { get; }

        [ObligationsCategory]
        [DisplayText("Offer all-in cashout only when player’s equity over:")]
        [Feature(FeatureKeys.ALL_IN_CASHOUT)]
        public decimal AllInCashoutPlayerEquity { get; }

        /// <summary>
        /// One entry holds both a time limit and a hand count, and the tuple element names TimeSpan
        /// and Hands label the two parts.
        /// </summary>
        [InactivitySettingsCategory]
        [DisplayText("")]
        [Feature(FeatureKeys.POKER_RING_GAMES)]
        public (TimeSpan? TimeSpan, int? Hands) KickInactivePlayersFromTable { get; }

        /// <summary>
        /// A plain integer taken from kickInactivePlayersFromBoostAfterMinutes, not a TimeSpan.
        /// </summary>
        [InactivitySettingsCategory]
        [DisplayText("")]
        [Feature(FeatureKeys.BOOST_POKER)]
        public int? KickInactivePlayersFromBoost { get; }

        /// <summary>
        /// A plain integer taken from unregisterLoggedOutPlayersFromSngAfterMinutes, not a
        /// TimeSpan.
        /// </summary>
        [InactivitySettingsCategory]
        [DisplayText("")]
        [Feature(FeatureKeys.POKER_TOURNAMENTS)]
        public int? UnregisterLoggedOutPlayersFromSng { get; }

        [RematchGameSettingsCategory]
        [DisplayText("Offer rematch for HU sng is")]
        [DescriptionText("Allow players to replay just played heads-up sit'n'go with the same opponent")]
        [Feature(FeatureKeys.POKER_TOURNAMENTS)]
        public bool? RematchHuSng { get; }

        /// <summary>
        /// A plain integer taken from timeToAcceptRejectRematchSeconds, not a TimeSpan.
        /// </summary>
        [RematchGameSettingsCategory]
        [DisplayText("   Time to accept/reject rematch:")]
        [DescriptionText("Time \"Rematch\" form is shown to players after a sit'n'go is finished")]
        [Feature(FeatureKeys.POKER_TOURNAMENTS)]
        public int? TimeToAcceptRejectRematch { get; }

        [RematchGameSettingsCategory]
        [DisplayText("Offer to play the same sng is")]
        [DescriptionText("Allow players to play new sit'n'go of the same sng setting")]
        [Feature(FeatureKeys.POKER_TOURNAMENTS)]
        public bool? PlaySameSng { get; }

        /// <summary>
        /// Declared after the rematch settings but placed in the card dealing delays category;
        /// GetOrderProperties lists it right after DelayAfterBettingRoundWhenAllGoAllIn.
        /// </summary>
        [CardDealingDelaysCategory]
        [DisplayText("Delay between matches (Chinese):")]
        [DescriptionText("Delay between end of previous round and start of new round")]
        [Feature(FeatureKeys.CHINESE_POKER_RING_GAMES)]
        public TimeSpan? ChineseDelayBetweenRounds { get; }

        /// <summary>
        /// Declared late but placed in the animation category; GetOrderProperties lists it after
        /// ShowBombPotAnimation, at the end of that group.
        /// </summary>
        [AnimationTimeCategory]
        [DisplayText("Show winner combination (Chinese):")]
        [DescriptionText("Time for showing winner combination at the end of hand")]
        [Feature(FeatureKeys.CHINESE_POKER_RING_GAMES)]
        public TimeSpan? ChineseShowWinnerCombination { get; }

        /// <summary>
        /// An inline category with index 6 continues after the nested category attributes, which
        /// use 0 through 5. Its feature attribute requires both tickets and email notification,
        /// matching the constructor's check.
        /// </summary>
        [OrderedCategory("Ticket expiration notification", 6)]
        [DisplayText("Notification is")]
        [Feature(FeatureOperator.And, FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION)]
        public BLTicketExpirationReminderConfig Notification { get; }

        /// <summary>
        /// Index 7 puts this category last, and it has no feature attribute.
        /// </summary>
        [OrderedCategory("Table/boost anonymization for observers", 7)]
        [DisplayText("Anonymization is")]
        public bool? Anonymization { get; }

        public override string GetCaption()
        {
            return "Other settings";
        }

        /// <summary>
        /// Each nested attribute fixes one category name and its order index, so properties share a
        /// category by applying the same attribute. UsedImplicitly keeps JetBrains analysis from
        /// flagging these classes as unused.
        /// </summary>
        [UsedImplicitly]
        private class TimeoutsCategoryAttribute : OrderedCategoryAttribute
        {
            public TimeoutsCategoryAttribute() : base("Timeouts", 0) { }
        }

        [UsedImplicitly]
        private class CardDealingDelaysCategoryAttribute : OrderedCategoryAttribute
        {
            public CardDealingDelaysCategoryAttribute() : base("Card dealing delays", 1) { }
        }

        [UsedImplicitly]
        private class AnimationTimeCategoryAttribute : OrderedCategoryAttribute
        {
            public AnimationTimeCategoryAttribute() : base("Animation time", 2) { }
        }

        [UsedImplicitly]
        private class ObligationsCategoryAttribute : OrderedCategoryAttribute
        {
            public ObligationsCategoryAttribute() : base("Obligations", 3) { }
        }

        [UsedImplicitly]
        private class InactivitySettingsCategoryAttribute : OrderedCategoryAttribute
        {
            public InactivitySettingsCategoryAttribute() : base("Inactivity settings", 4) { }
        }

        [UsedImplicitly]
        private class RematchGameSettingsCategoryAttribute : OrderedCategoryAttribute
        {
            public RematchGameSettingsCategoryAttribute() : base("Rematch game settings", 5) { }
        }

        /// <summary>
        /// Lists all public properties of this class, grouped by category in index order 0 to 7.
        /// Within a group the order can differ from declaration order, as it does for the Chinese
        /// settings. nameof keeps the entries in step with property renames at compile time, and
        /// each call returns a new array.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[]
            {
                nameof(TimeToBuyChips),
                nameof(TimeToPostStraddle),
                nameof(TimeToShowMuckPocketCards),
                nameof(TimeoutToShowCanceledTournaments),

                nameof(DelayBeforeStartingFirstHand),
                nameof(DelayBetweenHands),
                nameof(DelayAfterBettingRound),
                nameof(DelayAfterBettingRoundWhenAllGoAllIn),
                nameof(ChineseDelayBetweenRounds),

                nameof(ShowWinnerCombination),
                nameof(ShowBbjAnimation),
                nameof(BustedNonKoAnimation),
                nameof(BustedKoAnimation),
                nameof(ShowKoAnimation),
                nameof(ShowBountyJpAnimation),
                nameof(ShowBombPotAnimation),
                nameof(ChineseShowWinnerCombination),

                nameof(BuyInLimitPeriod),
                nameof(AllInCashoutPlayerEquity),

                nameof(KickInactivePlayersFromTable),
                nameof(KickInactivePlayersFromBoost),
                nameof(UnregisterLoggedOutPlayersFromSng),

                nameof(RematchHuSng),
                nameof(TimeToAcceptRejectRematch),
                nameof(PlaySameSng),

                nameof(Notification),
                nameof(Anonymization)
            };
        }
    }

    /// <summary>
    /// Holds the ticket expiration reminder settings in an editable form and rebuilds the transport
    /// from them.
    /// </summary>
    public class BLTicketExpirationReminderConfig : ITransportable<TTicketExpirationReminderConfig>
    {
        /// <summary>
        /// config must be non-null, since its fields are read directly; the BLPokerTimeoutsSettings
        /// constructor checks for null before calling this.
        /// </summary>
        public BLTicketExpirationReminderConfig(TTicketExpirationReminderConfig config)
        {
            Period = config.period;
            PeriodType = TLConverterBase.GetBaseGUID(config.periodUnit);
            Template = new BLNamedEmailTemplate(config.template);
        }

        /// <summary>
        /// Template is get-only, so template changes go through the BLNamedEmailTemplate instance
        /// itself, while Period and PeriodType can be reassigned.
        /// </summary>
        public BLNamedEmailTemplate Template { get; }

        public BLBaseGUID PeriodType { get; set; }
        public int Period { get; set; }

        /// <summary>
        /// Builds a new transport on each call, so the result reflects any edits to Period and
        /// PeriodType. PeriodType is converted back with TLConverter.PrepareGuid, and the template
        /// is handed to its own CreateTransport.
        /// </summary>
        public TTicketExpirationReminderConfig CreateTransport()
        {
            return new TTicketExpirationReminderConfig
            {
                period = Period,
                periodUnit = TLConverter.PrepareGuid(PeriodType),
                template = Template.CreateTransport()
            };
        }
    }
}
