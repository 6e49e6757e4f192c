/*
 * Declares two enumerations: FeatureKeys, which gives every named feature a fixed integer code,
 * and FeatureExpression, a two-member choice. FeatureKeys assigns each value explicitly, so its
 * codes do not depend on where a member is declared. FeatureExpression relies on implicit
 * numbering, so its codes do depend on declaration order. Neither type holds state or logic.
 */
namespace Com.Torsatra.ServiceManager.Reports.Registrators
{
    /// <summary>
    /// Each value from 0 to 192 is used exactly once across 193 members, so the codes form a
    /// gapless range. A new member should take 193. Reusing an existing number would make two names
    /// alias one value, and converting that value back to a name would yield only one of them.
    /// </summary>
    public enum FeatureKeys
    {
        /// <summary>
        /// Zero is GENERAL, so default(FeatureKeys) and any unassigned FeatureKeys field read as
        /// GENERAL rather than as an out-of-range value.
        /// </summary>
        GENERAL = 0,

        HIDDEN_REPORTS = 1,

        /// <summary>
        /// The fourteen members from GENERAL down to TOURNAMENT_MONEY are declared ahead of the
        /// alphabetical run but keep their own numeric slots (0, 1, 93–101, 107, 108, 186). Moving
        /// their declarations would not change any value.
        /// </summary>
        PLAYERLIMIT_DEPOSITLIMIT = 93,

        PLAYERLIMIT_ESTIMATEDMONTHLYSPEND = 94,

        PLAYERLIMIT_GAMETIMELIMIT = 95,

        PLAYERLIMIT_LIMITS_ON_POKER_SESSIONS = 96,

        PLAYERLIMIT_LOSSLIMIT = 97,

        PLAYERLIMIT_REMOTELOSSLIMIT = 98,

        PLAYERLIMIT_SELFEXCLUSION = 99,

        PLAYERLIMIT_SELFEXCLUSION_EXTERNAL = 100,

        PLAYERLIMIT_SELFEXCLUSION_REMOTEGAMES = 101,

        PLAYER_NOTIFICATION = 107,

        PLAYER_STATISTICS = 108,

        TOURNAMENT_MONEY = 186,

        /// <summary>
        /// From here the members run roughly alphabetically from 2 upward, skipping the numbers
        /// already held by the members declared above.
        /// </summary>
        ACONCAGUAPOKER_SPECIFIC = 2,

        AFFILIATE = 3,

        AGENTS = 4,

        ALL_IN_CASHOUT = 5,

        APSIS = 6,

        ARGENLIVE_SPECIFIC = 7,

        AUDIT_LOG = 8,

        AUTHORIZATION_BY_EMAIL = 9,

        BAD_BEAT_JACKPOT = 10,

        BANK_ACCOUNTS = 11,

        BLACK_LABEL = 12,

        BLACK_LIST = 13,

        BONUS_MONEY = 14,

        BOOST_POKER = 15,

        BOOST_TOURNAMENTS = 16,

        BOUNTY_JACKPOT = 17,

        CAP_SPECIFIC = 18,

        CASHOUTS = 19,

        CASHOUT_TAX = 20,

        CASH_AUTOCONVERSION = 21,

        CASINO_BASE = 22,

        CASINO_GAMES = 23,

        CASINO_GAMES_NATURAL = 24,

        CASINO_JACKPOT = 25,

        CASINO_USE_FULL_BALANCE = 26,

        CGCLUBS_SPECIFIC = 27,

        CG_DEPOSIT_ACTIVITY = 28,

        CHICO_SPECIFIC = 29,

        CHINESE_HIDE_ROYALTY_RUSSIAN = 30,

        CHINESE_HIDE_SCORING_2_4 = 31,

        CHINESE_POKER_BASE = 32,

        CHINESE_POKER_RING_GAMES = 33,

        CHINESE_POKER_TOURNAMENTS = 34,

        CLANS = 35,

        CLIENT_ANDROID_AIR = 36,

        CLIENT_HTML5_CASINO = 37,

        CLIENT_IOS_AIR = 38,

        CLIENT_MACOS_AIR = 39,

        CLIENT_TABLE_GROUP_VIEW = 40,

        CLIENT_WAITING_LIST = 41,

        CLIENT_WEBSITE = 42,

        CLIENT_WEB_FLASH = 43,

        CLIENT_WEB_HTML5 = 44,

        CLIENT_WEB_MOBILE_HTML5 = 45,

        CLIENT_WINDOWS_HTML5 = 46,

        CLIENT_WINDOWS_WIN32 = 47,

        COMP_POINTS = 48,

        CONTESTS = 49,

        CP_SHOP_INTEGRATION = 50,

        CREDIT_CARDS = 51,

        DANISH_SLOT = 52,

        DANISH_SLOT_JACKPOT = 53,

        DATA_ENCRYPTION = 54,

        DEAL_MAKING = 55,

        DEPOSITS = 56,

        DGA = 57,

        DISABLE_PLAYER_REGISTRATION_SETTINGS = 58,

        EFD_REFERRING = 59,

        EMAIL_NOTIFICATION = 60,

        ER_REFERRING = 61,

        EUROPEBET_SPECIFIC = 62,

        EXTERNAL_GAMES = 63,

        FACES_ADMINS = 64,

        FACE_ACCOUNTING = 65,

        FREE_GAMES = 66,

        FUGA_SLOT = 67,

        GAMBLING_NETWORK = 68,

        GAMBLING_NETWORK_SERVER = 69,

        GAME_BONUS = 70,

        GAME_BONUS_RECOVERING = 71,

        GAME_MACHINES = 72,

        GAME_MACHINES_JACKPOT = 73,

        GAME_ROOMS = 74,

        GO4BAR_CHAT = 75,

        HUD = 76,

        IMPORT_DATA = 77,

        IOVATION = 78,

        JACKPOT_BASE = 79,

        KNOCKOUT_TOURNAMENTS = 80,

        LIMITS_SET_BY_PLAYER = 81,

        LOCKED_BONUSES = 82,

        LOTTERIES = 83,

        MULTIPLE_GENERAL_WALLETS = 84,

        MULTYENTRY_TOURNAMENTS = 85,

        OPPONENT_STATISTICS = 86,

        OVERLAY_COMPENSATION = 87,

        P2P_REFERRING = 88,

        P2P_TRANSFERS = 89,

        PAYMENT_MEANS = 90,

        PIN = 91,

        /// <summary>
        /// 92 sits just before the PLAYERLIMIT block declared near the top (93–101), so those codes
        /// continue numerically from here.
        /// </summary>
        PLAYERLIMIT_BUYINLIMIT = 92,

        PLAYER_AVATAR = 102,

        PLAYER_AWARDS = 103,

        PLAYER_COMMENTS_READONLY = 104,

        PLAYER_CP_LEVEL = 105,

        PLAYER_INACTIVITY_PENALTY = 106,

        POKERBAZ_SPECIFIC = 109,

        POKER_BASE = 110,

        POKER_GAME_STATISTICS = 111,

        POKER_LIVE_TOURNAMENTS = 112,

        POKER_RING_GAMES = 113,

        POKER_TOURNAMENTS = 114,

        PPA_PROGRAM = 115,

        PREPAID_CARDS = 116,

        PROMOTIONAL_CODES = 117,

        PS_BALANCE_ADJUSTMENT = 118,

        PS_BANKWIRE_FOR_KHELO365 = 119,

        PS_BANKWIRE_FOR_POKERMANIA = 120,

        PS_BANKWIRE_FOR_SPARTAN = 121,

        PS_BANKWIRE_FOR_UPC = 122,

        PS_BTCPAY = 123,

        PS_CASH = 124,

        PS_CASHLESSO = 125,

        PS_COINPAYMENTS = 126,

        PS_COINPAYMENTS_WITHDRAWAL = 127,

        PS_DEPOSIT_API = 128,

        PS_GO_CASHFREE = 129,

        PS_GO_CASHFREE_WITHDRAWAL = 130,

        PS_NOWPAYMENTS = 131,

        PS_PAYTM = 132,

        PS_PAYTM_WITHDRAWAL = 133,

        PS_PAYUMONEY = 134,

        PS_PERFECT_MONEY = 135,

        PS_PERFECT_MONEY_EVOUCHER_DEPOSIT = 136,

        PS_PERFECT_MONEY_EVOUCHER_WITHDRAWAL = 137,

        PS_RAZORPAY = 138,

        PS_SPH_PAYMENTS = 139,

        PS_WEBDOLLAR = 140,

        PS_WITHDRAWAL_API = 141,

        RAKE_IN_3BET_PREFLOP = 142,

        REMOTE_BALANCE_INTEGRATION = 143,

        REMOTE_CASINO_GAMES = 144,

        REMOTE_CLUB_GAMES = 145,

        REMOTE_GAMES_BASE = 146,

        REMOTE_SLAVE_INTEGRATION = 147,

        REQUESTED_REPORTS = 148,

        RING_GAMES_BASE = 149,

        RUMMY_BASE = 150,

        RUMMY_RING_GAMES = 151,

        RUN_IT_MULTI_TIMES_BY_PLAYER_CHOICE = 152,

        SATELLITES = 153,

        SEAMLESS_WALLET = 154,

        SEX = 155,

        SHOOTOUT_TOURNAMENTS = 156,

        SHOP = 157,

        SHORT_ID = 158,

        SIMULATOR = 159,

        SMS_NOTIFICATION = 160,

        SMS_PROVIDER_KALEYRA = 161,

        SMS_PROVIDER_MSG91 = 162,

        SMS_PROVIDER_TEST_PROVIDER = 163,

        SMS_PROVIDER_TWILIO = 164,

        SPARTAN_SPECIFIC = 165,

        SPILLEHALLEN_SPECIFIC = 166,

        SSN = 167,

        SUSPICION_P2A = 168,

        SUSPICION_P2A_ADDRESS = 169,

        SUSPICION_P2A_EMAIL = 170,

        SUSPICION_P2A_FULLNAME = 171,

        SUSPICION_P2P = 172,

        SUSPICION_P2P_ADDRESS = 173,

        SUSPICION_P2P_FULLNAME = 174,

        SUSPICION_P2P_IOVATION_DEVICE = 175,

        SUSPICION_P2P_IP = 176,

        SUSPICION_PLAYER_BETPAYOUT = 177,

        SUSPICION_PLAYER_BLACKLIST = 178,

        SUSPICION_PLAYER_FIRSTDEPOSIT = 179,

        TAGS = 180,

        THROWABLE_OBJECTS = 181,

        TICKETS = 182,

        TIMEBASED_TOURNAMENTS = 183,

        TOKENS = 184,

        TOURNAMENTS = 185,

        TOURNAMENT_PARTICIPANTS_REGISTRATION = 187,

        TRANSACTION_FEES = 188,

        TRANSACTION_FEES_FROM_USERS = 189,

        VIP_REFERRING = 190,

        WEBSM = 191,

        /// <summary>
        /// This is the highest assigned code, so the next unused value is 193.
        /// </summary>
        WINDFALL = 192
    }

    /// <summary>
    /// The members take implicit values 0 and 1 in declaration order, so inserting or reordering
    /// members changes the numbers behind existing names. default(FeatureExpression) is
    /// FirstAndSomeOrSeparated.
    /// </summary>
    public enum FeatureExpression
    {
        FirstAndSomeOrSeparated,
        NotFirstAndSomeOrSeparated
    }
}
