/*
 * Maps the common game configuration between its transport record and the domain CommonGameConfig.
 * An instance holds a transport record and a server. Its CreateAsync reads timings, flags and
 * three animation configs, awaiting each animation conversion in turn. It also checks two server
 * features to decide whether the ticket expiration reminder is kept. The static CovertToTransport
 * goes the other way, building fresh transport records from a domain object. Times travel mostly
 * as milliseconds, with a few fields in minutes or seconds.
 */
using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

using static Com.Torsatra.ServiceManager.Reports.Common.TLConverter;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.Transport
{
    internal class CommonGameConfigTransportConverter
    {
        /// <summary>
        /// Transport record this converter reads; its timeConfig and animationConfigs are
        /// dereferenced without null checks, so both must be present.
        /// </summary>
        private readonly TCommonGameConfig transport;
        /// <summary>
        /// Server used for the feature checks and for converting animation files.
        /// </summary>
        private readonly IServer server;

        /// <summary>
        /// The constructor is private, so other code cannot create instances with new; the
        /// repository instead casts the service response's objects to this type.
        /// </summary>
        private CommonGameConfigTransportConverter(TCommonGameConfig transport, IServer server)
        {
            this.transport = transport;
            this.server = server;
        }

        public async Task<CommonGameConfig> CreateAsync()
        {
            var time = this.transport.timeConfig;
            var animations = this.transport.animationConfigs;

            // Both feature checks run before the config is built; the reminder is copied only when
            // tickets and e-mail notification are both enabled.
            var ticketsFeatureEnabled = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.TICKETS), this.server);
            var emailNotificationFeatureEnabled = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.EMAIL_NOTIFICATION), this.server);

            // Most millisecond fields become TimeSpans through GetTimeSpan. The boost kick time is
            // read in minutes. The SNG unregister time (minutes) and the rematch time (seconds)
            // are copied as raw numbers, so keep their units in mind when editing. The three
            // animation conversions are awaited one after another, each converting its file items
            // with the server. The equity value goes through GetDecimal.
            var commonGameConfig = new CommonGameConfig
            {
                TimeToBuyChips = GetTimeSpan(time.timeToBuyChipsMillis),
                TimeToPostStraddle = GetTimeSpan(time.timeToPostStraddleMillis),
                TimeToShowMuckPocketCards = GetTimeSpan(time.timeToShowMuckPocketCardsMillis),
                TimeoutToShowCanceledTournaments = GetTimeSpan(time.showCanceledTournamentsTimeoutMillis),
                DelayBeforeStartingFirstHand = GetTimeSpan(time.delayBeforeStartingFirstHandMillis),
                DelayBetweenHands = GetTimeSpan(time.delayBetweenHandsMillis),
                DelayAfterBettingRound = GetTimeSpan(time.delayAfterBettingRoundMillis),
                DelayAfterBettingRoundWhenAllGoAllIn = GetTimeSpan(time.delayAfterBettingRoundWhenAllGoAllInMillis),
                ShowWinnersCombination = GetTimeSpan(time.showWinnerCombinationMillis),
                ShowBbjAnimation = GetTimeSpan(time.showBbjAnimationMillis),
                ShowKoAnimation = GetTimeSpan(time.showKoAnimationMillis),
                ShowBountyJpAnimation = GetTimeSpan(time.showBountyJpAnimationMillis),
                BuyInLimitPeriod = GetTimeSpan(time.buyInLimitPeriodMillis),
                KickInactivePlayersFromTableAfterTime = GetTimeSpan(time.kickInactivePlayersFromTableAfterMillis),
                KickInactivePlayersFromBoostAfterTime = GetTimeSpanFromMinutes(time.kickInactivePlayersFromBoostAfterMinutes),
                UnregisterLoggedOutPlayersFromSng = time.unregisterLoggedOutPlayersFromSngAfterMinutes,
                TimeToAcceptRejectRematch = time.timeToAcceptRejectRematchSeconds,
                ChineseDelayBetweenRounds = GetTimeSpan(time.chineseDelayBetweenRoundsMillis),
                ChineseShowWinnerCombination = GetTimeSpan(time.chineseShowWinnerCombinationMillis),

                KickInactivePlayersFromTableAfterHands = this.transport.kickInactivePlayersFromTableAfterHands,
                RematchHuSng = this.transport.rematchInHuSng,
                PlaySameSng = this.transport.playSameSng,

                BustedPlayerAnimationNonKoTournaments = await animations.bustedNonKo.CreateAsync(this.server),
                BustedPlayerAnimationKoTournaments = await animations.bustedKo.CreateAsync(this.server),
                BombPotAnimation = await animations.bombPot.CreateAsync(this.server),
                AnonymizeGameForObservers = this.transport.anonymizeCashGameForObserver,
                AllInCashoutPlayerEquity = GetDecimal(this.transport.allInCashoutPlayerEquity),
            };

            // When either feature is off, or the transport has no reminder,
            // TicketExpirationReminderConfig keeps the CommonGameConfig default.
            if (ticketsFeatureEnabled && emailNotificationFeatureEnabled && this.transport.ticketExpirationReminderConfig != null)
            {
                commonGameConfig.TicketExpirationReminderConfig = new BLTicketExpirationReminderConfig(this.transport.ticketExpirationReminderConfig);
            }

            return commonGameConfig;
        }

        /// <summary>
        /// Builds a new transport record from scratch, copying the domain fields one to one and
        /// turning TimeSpans back into milliseconds with PrepareMilliseconds.
        /// </summary>
        public static TCommonGameConfig CovertToTransport(CommonGameConfig commonGameConfig)
        {
            var t = new TCommonGameConfig();

            // The boost kick time becomes whole minutes by casting TotalMinutes to int, which
            // drops the fraction: 90 minutes 30 seconds gives 90.5 and sends 90, and a null
            // TimeSpan stays null. The SNG unregister minutes and rematch seconds pass through
            // unchanged, mirroring CreateAsync.
            t.timeConfig = new TTimeConfig
            {
                timeToBuyChipsMillis = PrepareMilliseconds(commonGameConfig.TimeToBuyChips),
                timeToPostStraddleMillis = PrepareMilliseconds(commonGameConfig.TimeToPostStraddle),
                timeToShowMuckPocketCardsMillis = PrepareMilliseconds(commonGameConfig.TimeToShowMuckPocketCards),
                showCanceledTournamentsTimeoutMillis = PrepareMilliseconds(commonGameConfig.TimeoutToShowCanceledTournaments),
                delayBeforeStartingFirstHandMillis = PrepareMilliseconds(commonGameConfig.DelayBeforeStartingFirstHand),
                delayBetweenHandsMillis = PrepareMilliseconds(commonGameConfig.DelayBetweenHands),
                delayAfterBettingRoundMillis = PrepareMilliseconds(commonGameConfig.DelayAfterBettingRound),
                delayAfterBettingRoundWhenAllGoAllInMillis = PrepareMilliseconds(commonGameConfig.DelayAfterBettingRoundWhenAllGoAllIn),
                showWinnerCombinationMillis = PrepareMilliseconds(commonGameConfig.ShowWinnersCombination),
                showBbjAnimationMillis = PrepareMilliseconds(commonGameConfig.ShowBbjAnimation),
                showKoAnimationMillis = PrepareMilliseconds(commonGameConfig.ShowKoAnimation),
                showBountyJpAnimationMillis = PrepareMilliseconds(commonGameConfig.ShowBountyJpAnimation),
                buyInLimitPeriodMillis = PrepareMilliseconds(commonGameConfig.BuyInLimitPeriod),
                kickInactivePlayersFromTableAfterMillis = PrepareMilliseconds(commonGameConfig.KickInactivePlayersFromTableAfterTime),
                kickInactivePlayersFromBoostAfterMinutes = (int?)commonGameConfig.KickInactivePlayersFromBoostAfterTime?.TotalMinutes,
                unregisterLoggedOutPlayersFromSngAfterMinutes = commonGameConfig.UnregisterLoggedOutPlayersFromSng,
                timeToAcceptRejectRematchSeconds = commonGameConfig.TimeToAcceptRejectRematch,
                chineseDelayBetweenRoundsMillis = PrepareMilliseconds(commonGameConfig.ChineseDelayBetweenRounds),
                chineseShowWinnerCombinationMillis = PrepareMilliseconds(commonGameConfig.ChineseShowWinnerCombination),
            };

            // Each animation config must be non-null, since ConvertToTransport reads its Enabled
            // and Time directly.
            t.animationConfigs = new TAnimationConfigs
            {
                bustedKo = commonGameConfig.BustedPlayerAnimationKoTournaments.ConvertToTransport(),
                bustedNonKo = commonGameConfig.BustedPlayerAnimationNonKoTournaments.ConvertToTransport(),
                bombPot = commonGameConfig.BombPotAnimation.ConvertToTransport(),
            };

            t.kickInactivePlayersFromTableAfterHands = commonGameConfig.KickInactivePlayersFromTableAfterHands;
            t.playSameSng = commonGameConfig.PlaySameSng;
            t.rematchInHuSng = commonGameConfig.RematchHuSng;
            // The reminder is sent whenever the domain object has one, without the feature checks
            // made when reading; a null reminder is sent as null.
            t.ticketExpirationReminderConfig = commonGameConfig.TicketExpirationReminderConfig?.CreateTransport();
            t.anonymizeCashGameForObserver = commonGameConfig.AnonymizeGameForObservers;
            // PrepareDecimal is the write-side counterpart of the GetDecimal used when reading the
            // equity value.
            t.allInCashoutPlayerEquity = PrepareDecimal(commonGameConfig.AllInCashoutPlayerEquity);

            return t;
        }
    }
}
