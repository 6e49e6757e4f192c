using System.Runtime.CompilerServices;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// The methods of the casino service; each id is named after its field.
    /// </summary>
    public static class MethodIdCM
    {
        public static readonly MethodId LOGIN = Id("Log in");
        public static readonly MethodId LOGOUT = Id("Log out");
        public static readonly MethodId GET_FEATURES = Id("Get enabled features");
        public static readonly MethodId GET_PERMISSIONS = Id("Get operator permissions");
        public static readonly MethodId GET_SESSION_CONSTANTS = Id("Get session constants");
        public static readonly MethodId GET_DICTIONARIES = Id("Get dictionaries");
        public static readonly MethodId FIND_USERS_BY_LOGIN = Id("Find users by login masks");
        public static readonly MethodId GET_GAMES_CONFIG = Id("Get games config");
        public static readonly MethodId GET_PLAYER_LEVEL_NAMES = Id("Get player level names");

        public static readonly MethodId GET_ACC_SUMMARY = Id("Get accounting summary");
        public static readonly MethodId GET_ACC_CASINO_BALANCE = Id("Get house balance");
        public static readonly MethodId GET_ACC_PLAYERS_BALANCE = Id("Get players balance");
        public static readonly MethodId GET_ACC_CLUB_GAMES_BALANCE = Id("Get club games balance");
        public static readonly MethodId GET_ACC_AFF_WEBMASTER_PAYMENTS = Id("Get affiliate webmaster payments");
        public static readonly MethodId GET_ACC_AFFILIATE_EXPENSE = Id("Get affiliate expense");
        public static readonly MethodId GET_AGENTS_BALANCE = Id("Get agents balance");
        public static readonly MethodId GET_PROMOTIONS_USAGES = Id("Get promotion usages");
        public static readonly MethodId GET_PROMOTION_PAYOUT_DETAILS = Id("Get promotion payout details");
        public static readonly MethodId GET_REFERRING_SETTINGS = Id("Get referring settings");
        public static readonly MethodId LIST_PLAYER_STATISTICS = Id("List player statistics");
        public static readonly MethodId GET_REQUESTED_REPORTS = Id("Get requested reports");
        public static readonly MethodId GET_REMOTE_SYSTEMS = Id("Get remote systems");
        public static readonly MethodId GET_REMOTE_ACTIVITY_SUMMARY = Id("Get remote activity summary");
        public static readonly MethodId GET_REMOTE_ACTIVITY_HISTORY = Id("Get remote activity history");
        public static readonly MethodId GET_REMOTE_GAME_SESSIONS = Id("Get remote game sessions");
        public static readonly MethodId GET_REMOTE_GAMES_LIST = Id("Get remote games");
        public static readonly MethodId GET_REMOTE_GAME = Id("Get remote game");
        public static readonly MethodId SET_REMOTE_GAME = Id("Set remote game");
        public static readonly MethodId SET_EXTERNAL_REMOTE_GAME = Id("Set external remote game");
        public static readonly MethodId DELETE_EXTERNAL_REMOTE_GAME = Id("Delete external remote game");
        public static readonly MethodId GET_RUMMY_TABLE_GROUP_LIST = Id("Get rummy table groups");
        public static readonly MethodId GET_RUMMY_TABLE_HISTORY = Id("Get rummy table history");
        public static readonly MethodId GET_RUMMY_HANDS_HISTORY = Id("Get rummy hands history");

        public static readonly MethodId GET_PLAYER_NOTIFICATION = Id("Get player notification");
        public static readonly MethodId SET_PLAYER_NOTIFICATION = Id("Set player notification");
        public static readonly MethodId CANCEL_PLAYER_NOTIFICATION = Id("Cancel player notification");
        public static readonly MethodId GET_PLAYER_NOTIFICATION_SENDING_HISTORY = Id("Get player notification sending history");
        public static readonly MethodId APPROVE_PLAYER_TO_PLAYER_TRANSFER = Id("Approve player to player transfer");
        public static readonly MethodId CANCEL_PLAYER_TO_PLAYER_TRANSFER = Id("Cancel player to player transfer");
        public static readonly MethodId SET_PLAYER_COMMENT = Id("Set player comment");
        public static readonly MethodId DELETE_PLAYER_COMMENT = Id("Delete player comment");
        public static readonly MethodId MAKE_PLAYER_WALLET_PREFERRED = Id("Make player wallet preferred");
        public static readonly MethodId MAKE_AGENT_WALLET_PREFERRED = Id("Make agent wallet preferred");
        public static readonly MethodId GET_UNPAID_REVENUE = Id("Get unpaid revenue");
        public static readonly MethodId ADJUST_UNPAID_REVENUE = Id("Adjust unpaid revenue");
        public static readonly MethodId GET_REGISTRATION_SETTINGS = Id("Get registration settings");
        public static readonly MethodId SET_REGISTRATION_SETTINGS = Id("Set registration settings");
        public static readonly MethodId LIST_COMP_POINTS_LEVELS = Id("List comp points levels");
        public static readonly MethodId UPDATE_COMP_POINTS_LEVELS_AND_RECALCULATE_PLAYERS = Id("Update comp points levels and recalculate players");
        public static readonly MethodId GET_PLAYER_GROUPS = Id("Get player groups");
        public static readonly MethodId GET_PLAYER_GROUP_USAGES = Id("Get player group usages");
        public static readonly MethodId SET_PLAYER_GROUP = Id("Set player group");
        public static readonly MethodId DELETE_PLAYER_GROUPS = Id("Delete player groups");
        public static readonly MethodId GET_ONE_TIME_AUTHORIZATION_INFO = Id("Get one-time authorization");

        public static readonly MethodId GET_AVATARS_PACK_FOR_EDIT = Id("Get avatars pack");
        public static readonly MethodId GET_AVATARS_PACK_COMBO_CONTENT = Id("Find avatars packs");
        public static readonly MethodId SET_STANDARD_AVATARS_PACK = Id("Set standard avatars pack");
        public static readonly MethodId SET_SYSTEM_AVATARS_PACK = Id("Set system avatars pack");
        public static readonly MethodId PUBLISH_AVATARS_PACKS = Id("Publish avatars packs");
        public static readonly MethodId ARCHIVE_AVATARS_PACKS = Id("Archive avatars packs");
        public static readonly MethodId MERGE_AVATARS_PACK = Id("Merge avatars packs");
        public static readonly MethodId DELETE_AVATARS_PACKS = Id("Delete avatars packs");
        public static readonly MethodId GET_PREDEFINED_AVATARS_SETTINGS = Id("Get predefined avatars settings");
        public static readonly MethodId SET_PREDEFINED_AVATARS_SETTINGS = Id("Set predefined avatars settings");
        public static readonly MethodId GET_AVATARS_USAGE_STATISTICS = Id("Get avatars usage statistics");
        public static readonly MethodId SET_CUSTOM_AVATAR_STATUS = Id("Set custom avatar status");

        public static readonly MethodId RESET_GAME_MACHINES = Id("Reset game machines");
        public static readonly MethodId GET_CASINO_GAMES = Id("Get casino games");
        public static readonly MethodId GET_GAME_SESSIONS = Id("Get casino game sessions");
        public static readonly MethodId GET_CASINO_GAME_SETTINGS = Id("Get casino game settings");
        public static readonly MethodId SET_CASINO_GAME_SETTINGS = Id("Set casino game settings");
        public static readonly MethodId GET_GAME_CLIENT_APPEARANCE_GAMES_LISTS = Id("Get games lists appearance");
        public static readonly MethodId GET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG = Id("Get games list appearance");
        public static readonly MethodId SET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG = Id("Set games list appearance");
        public static readonly MethodId GET_GAME_CLIENT_APPEARANCE_SELECT_GAMES = Id("Get games to select for appearance");
        public static readonly MethodId GET_GAME_CLIENT_APPEARANCE_GAME = Id("Get game appearance");
        public static readonly MethodId GET_GAME_CLIENTS_APPEARANCE_SETTINGS = Id("Get game clients appearance");
        public static readonly MethodId SET_GAME_CLIENTS_APPEARANCE_SETTINGS = Id("Set game clients appearance");
        public static readonly MethodId GET_USED_TAGS = Id("Get used game tags");
        public static readonly MethodId GET_COMMON_GAME_CONFIG = Id("Get common game config");
        public static readonly MethodId SET_COMMON_GAME_CONFIG = Id("Set common game config");

        internal static MethodId Id(string caption, [CallerMemberName] string name = null)
        {
            return new MethodId(name, caption);
        }
    }
}
