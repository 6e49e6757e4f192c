namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// The pages of the online documentation that the windows open.
    /// </summary>
    public static class WebDocPages
    {
        public static readonly WebDocPage DOCS_URL_ALL_IN_OR_FOLD = new WebDocPage("all-in-or-fold");
        public static readonly WebDocPage DOCS_URL_BOUNTY_JACKPOT = new WebDocPage("bounty-jackpot");
        public static readonly WebDocPage DOCS_URL_CHINESE_POKER_ANONYMOUS = new WebDocPage("chinese-poker-anonymous");
        public static readonly WebDocPage DOCS_URL_CREATE_WINDFALL_ADDITIONAL_OPTIONS = new WebDocPage("create-windfall-additional-options");
        public static readonly WebDocPage DOCS_URL_FLIPOUT = new WebDocPage("flipout");
        public static readonly WebDocPage DOCS_URL_GAME_CLIENTS_APPEARANCE = new WebDocPage("game-clients-appearance");
        public static readonly WebDocPage DOCS_URL_PLAYER_NOTIFICATION = new WebDocPage("player-notification");
        public static readonly WebDocPage DOCS_URL_POKER_TABLE_ADDITIONAL_OPTIONS = new WebDocPage("poker-table-additional-options");
        public static readonly WebDocPage DOCS_URL_POKER_TABLE_ALL_IN_CASHOUT = new WebDocPage("poker-table-all-in-cashout");
        public static readonly WebDocPage DOCS_URL_POKER_TABLE_ANONYMOUS = new WebDocPage("poker-table-anonymous");
        public static readonly WebDocPage DOCS_URL_PREDEFINED_AVATARS = new WebDocPage("predefined-avatars");
        public static readonly WebDocPage DOCS_URL_SEGMENTATION_START = new WebDocPage("segmentation-start");
        public static readonly WebDocPage DOCS_URL_TBD_LINK_154086_2 = new WebDocPage("registration-settings-email");
        public static readonly WebDocPage DOCS_URL_TBD_LINK_154086_3 = new WebDocPage("registration-settings-phone");
        public static readonly WebDocPage DOCS_URL_TBD_LINK_154086_4 = new WebDocPage("registration-settings-ssn");
        public static readonly WebDocPage DOCS_URL_TBD_LINK_154086_5 = new WebDocPage("registration-settings-address");
        public static readonly WebDocPage DOCS_URL_TBD_LINK_154086_6 = new WebDocPage("registration-settings-avatar");
        public static readonly WebDocPage DOCS_URL_VIP_MANAGE_CP_LEVELS = new WebDocPage("vip-manage-cp-levels");
    }
}
