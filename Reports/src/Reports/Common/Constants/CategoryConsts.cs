/*
 * Category captions paired with order numbers. Most string constants have a matching _ORD or
 * _ORDER integer. An order number only ranks categories within one group, which is why several
 * groups reuse 1, 2 and 6.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Constants
{
    public static class CategoryConsts
    {
        public const string ID = "Id";

        public const string SERVER_INFO = "Server info";
        public const string ADMIN_ACCOUNT = "Admin account";
        public const string BONUS = "Bonuses";

        public const string DATA_BY_END_PERIOD = "House data by the end of the period";
        public const string DATA_FOR_PERIOD = "House data for the period";

        internal const string PLAYER = "Player";
        internal const string ADDRESS = "Address";

        public const string CAMPAIGN_INFO = "Campaign info";
        public const string CAMPAIGN = "Campaign";
        public const string CAMPAIGN_STATS = "Campaign stats";

        internal const string WALLET_SETTINGS = "Wallet Settings";

        public const string RESERVE_LIMITS = "Reserve limits";
        public const string TIMEOUT_SETTINGS = "Timeout settings";

        /// <summary>
        /// At 100, ID_ORD is far above every other order value in this class.
        /// </summary>
        public const int ID_ORD = 100;

        public const int SERVER_INFO_ORD = 1;
        public const int ADMIN_ACCOUNT_ORD = 2;
        public const int BONUS_ORD = 6;

        public const int DATA_BY_END_PERIOD_ORD = 1;
        public const int DATA_FOR_PERIOD_ORD = 2;

        internal const int PLAYER_ORD = 1;
        internal const int ADDRESS_ORD = 2;

        /// <summary>
        /// CAMPAIGN_INFO_ORD and CAMPAIGN_ORD are both 6, as is BONUS_ORD, so these categories tie
        /// on order.
        /// </summary>
        public const int CAMPAIGN_INFO_ORD = 6;
        public const int CAMPAIGN_ORD = 6;
        public const int CAMPAIGN_STATS_ORD = 7;

        /// <summary>
        /// These three orders have no matching caption string in this class.
        /// </summary>
        public const int CASH_WALLETS_EXCHANGES_ORD = 1;
        public const int PLAY_MONEY_RESET_SETTINGS_ORD = 2;
        public const int TOKENS_RESET_SETTINGS_ORD = 3;

        /// <summary>
        /// These are spelled _ORDER rather than _ORD and pair with RESERVE_LIMITS and
        /// TIMEOUT_SETTINGS above.
        /// </summary>
        public const int RESERVE_LIMITS_ORDER = 2;
        public const int TIMEOUT_SETTINGS_ORDER = 3;

        /// <summary>
        /// This order constant is declared before its caption, unlike the other pairs.
        /// </summary>
        public const int PERIOD_FILTERS_CATEGORY_ORD = 6;

        public const string PERIOD_FILTERS_CATEGORY = "Period Filters";
    }
}
