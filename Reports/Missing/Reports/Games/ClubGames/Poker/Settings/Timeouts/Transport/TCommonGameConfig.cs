// Transport of the common game config: the poker timeouts, delays, animations and ticket reminder.
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Public fields only, so this is plain data that travels as it stands. The nullable flags and
    /// counts can stay unset, but allInCashoutPlayerEquity always holds a number and is 0 when
    /// nothing sets it.
    /// </summary>
    public class TCommonGameConfig : TBaseObject
    {
        public TTimeConfig timeConfig;
        public TAnimationConfigs animationConfigs;
        public int? kickInactivePlayersFromTableAfterHands;
        public bool? rematchInHuSng;
        public bool? playSameSng;
        public bool? anonymizeCashGameForObserver;
        public double allInCashoutPlayerEquity;
        public TTicketExpirationReminderConfig ticketExpirationReminderConfig;
    }

    /// <summary>
    /// Every value is nullable, so an unset timeout stays distinct from a zero one. Units follow
    /// each name: most are milliseconds, a few are minutes or seconds. Reading one in the wrong
    /// unit scales it by 60, 1000 or 60000.
    /// </summary>
    public class TTimeConfig
    {
        public long? timeToBuyChipsMillis;
        public long? timeToPostStraddleMillis;
        public long? timeToShowMuckPocketCardsMillis;
        public long? showCanceledTournamentsTimeoutMillis;
        public long? delayBeforeStartingFirstHandMillis;
        public long? delayBetweenHandsMillis;
        public long? delayAfterBettingRoundMillis;
        public long? delayAfterBettingRoundWhenAllGoAllInMillis;
        public long? showWinnerCombinationMillis;
        public long? showBbjAnimationMillis;
        public long? showKoAnimationMillis;
        public long? showBountyJpAnimationMillis;
        public long? buyInLimitPeriodMillis;
        public long? kickInactivePlayersFromTableAfterMillis;
        public int? kickInactivePlayersFromBoostAfterMinutes;
        public int? unregisterLoggedOutPlayersFromSngAfterMinutes;
        public int? timeToAcceptRejectRematchSeconds;
        public long? chineseDelayBetweenRoundsMillis;
        public long? chineseShowWinnerCombinationMillis;
    }

    public class TAnimationConfigs
    {
        public TAnimationConfig bustedKo;
        public TAnimationConfig bustedNonKo;
        public TAnimationConfig bombPot;
    }

    /// <summary>
    /// Unlike the time config, these fields are not nullable, so a new animation starts disabled
    /// with a time of 0 until something sets it.
    /// </summary>
    public class TAnimationConfig
    {
        public bool enabled;
        public long timeMillis;
        public TFileStorageItem file;
        public TFileStorageItem defaultFile;
    }

    public class TTicketExpirationReminderConfig
    {
        /// <summary>
        /// A count of periodUnit units; the unit is chosen by an id, not by a fixed scale.
        /// </summary>
        public int period;
        public TGuid periodUnit;
        public TNamedEmailTemplate template;
    }

    /// <summary>
    /// Pairs the template's id with a name that can be shown.
    /// </summary>
    public class TNamedEmailTemplate
    {
        public TGuid id;
        public string name;
    }
}
