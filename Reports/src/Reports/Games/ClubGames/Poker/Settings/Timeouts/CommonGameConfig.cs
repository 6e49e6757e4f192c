/*
 * Holds poker game settings as a mutable set of properties that parallel those of
 * BLPokerTimeoutsSettings, with the differences noted on the members.
 */
using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    class CommonGameConfig
    {
        public TimeSpan? TimeToBuyChips { get; set; }
        public TimeSpan? TimeToPostStraddle { get; set; }
        public TimeSpan? TimeToShowMuckPocketCards { get; set; }
        public TimeSpan? TimeoutToShowCanceledTournaments { get; set; }

        public TimeSpan? DelayBeforeStartingFirstHand { get; set; }
        public TimeSpan? DelayBetweenHands { get; set; }
        public TimeSpan? DelayAfterBettingRound { get; set; }
        public TimeSpan? DelayAfterBettingRoundWhenAllGoAllIn { get; set; }

        /// <summary>
        /// Named ShowWinnersCombination here, where BLPokerTimeoutsSettings uses
        /// ShowWinnerCombination.
        /// </summary>
        public TimeSpan? ShowWinnersCombination { get; set; }
        public TimeSpan? ShowBbjAnimation { get; set; }
        public TimeSpan? ShowKoAnimation { get; set; }
        public TimeSpan? ShowBountyJpAnimation { get; set; }

        public TimeSpan? BuyInLimitPeriod { get; set; }

        /// <summary>
        /// The inactivity limits are split into separate time and hand properties rather than a
        /// tuple, and the boost limit is a TimeSpan rather than a count of minutes.
        /// </summary>
        public TimeSpan? KickInactivePlayersFromTableAfterTime { get; set; }
        public TimeSpan? KickInactivePlayersFromBoostAfterTime { get; set; }
        public int? KickInactivePlayersFromTableAfterHands { get; set; }

        public int? UnregisterLoggedOutPlayersFromSng { get; set; }
        public bool? RematchHuSng { get; set; }
        public int? TimeToAcceptRejectRematch { get; set; }
        public bool? PlaySameSng { get; set; }

        public TimeSpan? ChineseDelayBetweenRounds { get; set; }
        public TimeSpan? ChineseShowWinnerCombination { get; set; }

        public BLTicketExpirationReminderConfig TicketExpirationReminderConfig { get; set; }

        /// <summary>
        /// Animation settings are kept as whole AnimationConfig objects, whereas
        /// BLPokerTimeoutsSettings exposes only their enabled flags.
        /// </summary>
        public AnimationConfig BustedPlayerAnimationNonKoTournaments { get; set; }
        public AnimationConfig BustedPlayerAnimationKoTournaments { get; set; }
        public AnimationConfig BombPotAnimation { get; set; }

        public bool? AnonymizeGameForObservers { get; set; }
        /// <summary>
        /// Nullable here, while BLPokerTimeoutsSettings holds a non-nullable decimal.
        /// </summary>
        public decimal? AllInCashoutPlayerEquity { get; set; }
    }
}
