// Stands in for the game server: an in-process server answering the client's calls from memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.TransportLayer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;

namespace Com.Torsatra.ServiceManager.StandIn
{
    /// <summary>
    /// Keeps transport objects in memory by type name, seeded from a JSON file:
    /// { "operators": [{ "user", "password", "permissions": [names] }], "features": [names],
    ///   "objects": { "&lt;type&gt;": [objects] } }, where a type is a full name or the name of a
    /// TransportLayer class. Every method is a row of one table; callers get copies.
    /// </summary>
    public class ServerStandIn : IServerTransport
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// The one store of avatars packs: the rows of the packs list, which the edited packs are made from.
        /// </summary>
        private const string Packs = "TAvatarsPackListItem";

        /// <summary>
        /// The dates of a pack as edited (local) with the planned dates of its list row (UTC).
        /// </summary>
        private static readonly (string Name, string Planned)[] PackDates = { ("publishDate", "plannedPublishDate"), ("archiveDate", "plannedArchiveDate") };
        /// <summary>
        /// Keeps the types of objects held in fields of a base type ("$type" in the seed).
        /// </summary>
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });

        private readonly Dictionary<string, List<object>> store = new Dictionary<string, List<object>>();

        private readonly Dictionary<string, Func<object[], IEnumerable<object>>> table;

        private readonly List<Operator> operators;

        private readonly List<string> features;

        private Operator current;

        /// <summary>
        /// The objects changed or deleted by the call being answered, which the server tells of in a change notice.
        /// </summary>
        private readonly List<object> notice = new List<object>();

        /// <summary>
        /// The files the server keeps (TFileStorageItem as JSON), by the ids of the files.
        /// </summary>
        private readonly Dictionary<string, JObject> files = new Dictionary<string, JObject>();

        /// <summary>
        /// The stand-ins whose files are served at an address ("&lt;url&gt;/storage/"), by address.
        /// </summary>
        private static readonly Dictionary<string, List<ServerStandIn>> Served = new Dictionary<string, List<ServerStandIn>>();

        /// <summary>
        /// A server at an address of this machine (url) also serves its files over HTTP at
        /// &lt;url&gt;/storage/&lt;clientFileId&gt;.
        /// </summary>
        public ServerStandIn(string seedPath, string url)
            : this(seedPath)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var address) && address.IsLoopback)
            {
                Serve(url.TrimEnd('/') + "/storage/");
            }
        }

        public ServerStandIn(string seedPath)
        {
            var seed = JObject.Parse(File.ReadAllText(seedPath), new JsonLoadSettings { DuplicatePropertyNameHandling = DuplicatePropertyNameHandling.Error });

            operators = seed["operators"]?.ToObject<List<Operator>>() ?? new List<Operator>();
            features = seed["features"]?.ToObject<List<string>>() ?? new List<string>();

            foreach (var property in ((JObject)seed["objects"] ?? new JObject()).Properties())
            {
                var type = FindType(property.Name);

                Objects(type.Name).AddRange(property.Value.Select(item => KeepFiles(item.ToObject(type, Json))));
            }

            table = new Dictionary<string, Func<object[], IEnumerable<object>>>
            {
                { "LOGIN", Login },
                { "LOGOUT", p => { current = null; return new object[0]; } },
                { "GET_FEATURES", p => features },
                { "GET_PERMISSIONS", p => (current ?? throw new UnauthorizedAccessException("Not logged in.")).permissions },
                { "GET_SESSION_CONSTANTS", List("TSessionConstant") },
                { "GET_DICTIONARIES", List("TDictionary") },
                { "FIND_USERS_BY_LOGIN", FindUsers },
                { "GET_GAMES_CONFIG", p => Objects("TGamesConfig").Select(GamesConfig) },
                { "GET_CLUB_GAMES", p => Objects("TClubGame").Where(game => Keys(Member(game, "wallets")).Contains(Key(p[0]))) },
                { "GET_PLAYER_LEVEL_NAMES", LevelNames },
                { "GET_ACC_CLUB_GAMES_BALANCE", List("TAccCasinoBalance") },
                { "GET_ACC_SUMMARY", List("TAccSummary") },
                { "GET_ACC_CASINO_BALANCE", List("TAccCasinoBalance") },
                { "GET_ACC_PLAYERS_BALANCE", List("TAccPlayerBalance") },
                { "GET_ACC_AFF_WEBMASTER_PAYMENTS", List("TAccAffiliatesWebmasterPayments") },
                { "GET_ACC_AFFILIATE_EXPENSE", List("TAccAffiliateExpense") },
                { "GET_AGENTS_BALANCE", List("TAgentsBalance") },
                { "GET_PROMOTIONS_USAGES", List("TPromoUsage") },
                { "GET_REFERRING_SETTINGS", List("TReferringSettings") },
                { "GET_REQUESTED_REPORTS", List("TRequestedReport") },
                { "LIST_PLAYER_STATISTICS", List("TPlayerStatistics") },
                { "GET_REMOTE_SYSTEMS", List("TRemoteSystem") },
                { "GET_REMOTE_GAMES_LIST", p => List("TRemoteGameSettings")(p).Select(RemoteGameRow) },
                { "GET_REMOTE_GAME_SESSIONS", List("TRemoteGameSession") },
                { "GET_REMOTE_ACTIVITY_SUMMARY", List("TRemoteActivitySummary") },
                { "GET_REMOTE_ACTIVITY_HISTORY", List("TRemoteActivityHistory") },
                { "GET_RUMMY_TABLE_GROUP_LIST", List("TRummyTableGroup") },
                { "GET_RUMMY_TABLE_HISTORY", List("TRummyTable") },
                { "GET_RUMMY_HANDS_HISTORY", List("TRummyHand") },
                { "LIST_COMP_POINTS_LEVELS", List("TCompPointsLevel") },
                { "GET_PREDEFINED_AVATARS_SETTINGS", p => Objects("TPredefinedAvatarsSettingsPack").SelectMany(item => Stored(Id(item), Packs)).Select(Predefined) },
                { "GET_AVATARS_USAGE_STATISTICS", List("TAvatarUsageStats") },
                { "GET_GAME_CLIENTS_APPEARANCE_SETTINGS", List("TGameClientAppearance") },
                { "GET_USED_TAGS", List("String") },
                { "GET_COMMON_GAME_CONFIG", List("TCommonGameConfig") },
                { "GET_PLAYER_NOTIFICATIONS", List("TPlayerNotificationListItem") },
                { "GET_PLAYER_GROUPS", List("TPlayerGroup") },
                { "GET_PLAYER_GROUP_USAGES", List("TPlayerGroupUsage") },
                { "GET_ONE_TIME_AUTHORIZATION_INFO", OneTimeAuthorization },
                { "GET_PLAYER_NOTIFICATION", Get("TPlayerNotification") },
                { "GET_ACCESS_RULES", p => Objects("TAccessRuleItem").Where(rule => Key(Member(rule, "userType")) == Key(p[0]) && Keys(Member(rule, "accessAreas")).Intersect(Keys(p[1])).Any()) },
                { "GET_PLAYER_NOTIFICATION_SENDING_HISTORY", p => Objects("TPlayerNotificationSendingHistoryItem").Where(obj => TryGet(obj, "notification", out var id) && Key(id) == Key(p[0])) },
                { "GET_AVATARS_PACK_FOR_EDIT", p => Stored(p[0], Packs).Select(PackForEdit) },
                { "GET_AVATARS_PACKS_LIST", ListPacks },
                { "GET_AVATARS_PACK_COMBO_CONTENT", FindPacks },
                { "GET_CASINO_GAMES", p => List("TCasinoGameConfigAndStats")(p).Select(GameRow) },
                { "GET_GAME_SESSIONS", List("TPlayerGameSession") },
                { "GET_CASINO_GAME_SETTINGS", Get("TCasinoGameSettings") },
                { "RESET_GAME_MACHINES", Told(p => ResetGameMachines(p).Select(GameRow)) },
                { "GET_REMOTE_GAME", Get("TRemoteGameSettings") },
                { "GET_GAME_CLIENT_APPEARANCE_GAMES_LISTS", GamesLists },
                { "GET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG", p => ByFace("TGamesClientAppearanceGamesListConfig")(p).Select(config => WithGames(JObject.FromObject(config)).ToObject(config.GetType())) },
                { "GET_GAME_CLIENT_APPEARANCE_SELECT_GAMES", SelectGames },
                { "GET_GAME_CLIENT_APPEARANCE_GAME", p => ((IEnumerable)Member(p[0], "ids")).Cast<object>().SelectMany(id => LobbyGames().Select(game => game.Game).Where(game => SameGame(game, JObject.FromObject(id)))) },
                { "SET_CASINO_GAME_SETTINGS", p => Telling(p, SetCasinoGameSettings(p), game => Stored(Id(game), "TCasinoGameConfigAndStats").Select(GameRow)) },
                { "SET_REMOTE_GAME", p => Telling(p, SetRemoteGame(p), game => new[] { RemoteGameRow(game) }) },
                { "SET_EXTERNAL_REMOTE_GAME", p => Telling(p, SetRemoteGame(p), game => new[] { RemoteGameRow(game) }) },
                { "SET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG", SetGamesListConfig },
                { "DELETE_EXTERNAL_REMOTE_GAME", Delete("TRemoteGameSettings") },
                { "SET_PLAYER_NOTIFICATION", SetPlayerNotification },
                { "CANCEL_PLAYER_NOTIFICATION", CancelPlayerNotification },
                { "SET_STANDARD_AVATARS_PACK", Told(p => SetPack(p[0], false)) },
                { "SET_SYSTEM_AVATARS_PACK", Told(p => SetPack(p[0], true)) },
                { "PUBLISH_AVATARS_PACKS", Told(PublishPacks) },
                { "ARCHIVE_AVATARS_PACKS", Told(p => SetPacksStatus(p[0], "Archived")) },
                { "MERGE_AVATARS_PACK", Told(MergePacks) },
                { "SET_PREDEFINED_AVATARS_SETTINGS", SetPredefinedAvatars },
                { "SET_COMMON_GAME_CONFIG", SetSingle },
                { "UPDATE_COMP_POINTS_LEVELS_AND_RECALCULATE_PLAYERS", p => ((IEnumerable)p[0]).Cast<object>().SelectMany(level => Set(new[] { level })).ToList() },
                { "SET_GAME_CLIENTS_APPEARANCE_SETTINGS", SetAppearance },
                { "GET_PROMOTION_PAYOUT_DETAILS", LevelPayoutDetails },
                { "DELETE_PLAYER_COMMENT", Told(Delete("TPlayerComment")) },
                { "DELETE_AVATARS_PACKS", Told(Delete(Packs)) },
                { "GET_SMS_PROVIDERS", SmsProviders },
                { "GET_SMS_PROVIDER", Get("TSmsProvider") },
                { "SET_SMS_PROVIDER", SetSmsProvider },
                { "GET_GEOIP_PROVIDERS", List("TGeoIpProvider") },
                { "SET_GEOIP_PROVIDER", SetGeoIpProvider },
                { "ACTIVATE_GEOIP_PROVIDER", ActivateGeoIpProvider },
                { "UPDATE_GEOIP_DB", p => GeoIpProviders(p[0]).Select(provider => { Put(provider, "lastUpdateDate", DateTime.UtcNow); return provider; }).ToList() },
                { "CHECK_IP_LOCATION", CheckIpLocation },
                { "GET_NEWS", Get("TNews") },
                { "SET_NEWS", Set },
                { "GET_PLAYER_COMMENTS", OfIds("TPlayerComment", "player") },
                { "GET_PLAYER_SUMMARY_INFO", p => OfIds("TUser", "guid")(p).Select(PlayerSummary) },
                { "GET_PLAYER_WALLETS", OfIds("TUserWallet", "user") },
                { "GET_PLAYER_GAME_SESSIONS", OfIds("TPlayerGameSession", "gamer") },
                { "GET_PLAYERS", p => Objects("TUser").Where(user => Key(Member(user, "userType")) == PlayerType()).Select(PlayerSummary) },
                { "SET_PLAYER_COMMENT", SetPlayerComment },
                { "GET_MONTHLY_SPEND", List("TMonthlySpendRecord") },
                { "GET_PLAYER_TO_PLAYER_TRANSFERS", List("TPlayerToPlayerTransfer") },
                { "APPROVE_PLAYER_TO_PLAYER_TRANSFER", p => SetTransferStatus(p[0], "Approved") },
                { "CANCEL_PLAYER_TO_PLAYER_TRANSFER", p => SetTransferStatus(p[0], "Cancelled") },
                { "GET_CUSTOM_AVATARS", List("TCustomAvatar") },
                { "SET_CUSTOM_AVATAR_STATUS", Told(p => Stored(p[1], "TCustomAvatar").Select(avatar => { Put(avatar, "status", new TGuid { id = Key(p[0]) }); return Changing(avatar); }).ToList()) },
                { "MAKE_PLAYER_WALLET_PREFERRED", MakeWalletPreferred },
                { "MAKE_AGENT_WALLET_PREFERRED", MakeWalletPreferred },
                { "GET_UNPAID_REVENUE", p => Objects("TUnpaidRevenue").Where(revenue => Key(Member(revenue, "user")) == Key(p[0])) },
                { "ADJUST_UNPAID_REVENUE", AdjustRevenue },
                { "GET_REGISTRATION_SETTINGS", List("TRegistrationSettings") },
                { "SET_REGISTRATION_SETTINGS", SetRegistrationSettings },
                { "GET_SETTING_TOURNAMENTS_TIMELINE", p => Objects("TTournamentTimelineItem").Where(obj => Key(Member(obj, "setting")) == Key(p[0])) },
                { "GET_SCHEDULE_TIMELINE", ScheduleTimeline },
                { "GET_TOURNAMENT_PLAYERS", List("TTournamentPlayer") },
                { "GET_SIT_N_GO_HISTORY", List("TPokerTournamentHistory") },
                { "FIND_TOURNAMENT_TABLES", p => Objects("TPokerTournamentTable").Where(table => Key(Member(table, "tournament")) == Key(p[0])) },
                { "GET_TOURNAMENT_CHAT_HISTORY", p => Objects("TGameChatHistory").Where(chat => Key(Member(chat, "tournament")) == Key(p[0])) },
                { "SEND_MESSAGE_TO_CHAT_OF_TABLE", SendToTables },
                { "GET_SUSPICIOUS_POKER_HANDS", SuspiciousHands },
                { "GET_POKER_TABLE_GROUPS", List("TPokerTableGroup") },
                { "GET_POKER_TABLE_GROUP_PRESETS", List("TPokerTableGroupPresets") },
                { "SET_POKER_TABLE_GROUP", Set },
                { "ENABLE_POKER_TABLE_GROUP", p => Stored(p[0], "TPokerTableGroup").Select(group => { Put(group, "enabled", p[1]); return group; }).ToList() },
                { "GET_DETAILED_HAND_HISTORY", Get("TDetailedHandHistory") },
                { "GET_TOURNAMENT_SETTINGS", List("TTournamentSetting") },
                { "SET_TOURNAMENT_SETTING", Set },
                { "ENABLE_TOURNAMENT_SCHEDULE", p => Stored(p[0], "TTournamentSetting").Select(setting => { Put(setting, "status", 0); Put(setting, "scheduleStarted", DateTime.UtcNow); return setting; }).ToList() },
                { "GET_CONTEST_SETTINGS", List("TContestSetting") },
                { "SET_POKER_WINDFALL_SETTING", Set },
                { "ENABLE_CONTEST_SETTING", p => Stored(p[0], "TContestSetting").Select(setting => { Put(setting, "enabled", true); return setting; }).ToList() },
                { "SET_PLAYER_GROUP", Set },
                { "DELETE_PLAYER_GROUPS", Delete("TPlayerGroup") }
            };
        }

        public event Action<IReadOnlyList<object>> Changed;

        public TransportReply Call(string methodName, object[] parameters)
        {
            if (!table.TryGetValue(methodName, out var method))
            {
                throw new NotSupportedException("The server has no method " + methodName + ".");
            }

            List<object> objects, changed;

            lock (store)
            {
                objects = method(parameters).Select(Copy).ToList();
                changed = notice.ToList();
                notice.Clear();
            }

            if (changed.Count > 0)
            {
                Changed?.Invoke(changed);
            }

            return new TransportReply(objects, objects.Count);
        }

        /// <summary>
        /// A call the server answers with no objects: those it changed or deleted go out in its
        /// change notice instead, a changed one as modified.
        /// </summary>
        private Func<object[], IEnumerable<object>> Told(Func<object[], IEnumerable<object>> method)
        {
            return p =>
            {
                foreach (var obj in method(p).Select(Copy))
                {
                    if (obj is TBaseObject transport && transport.objectStatus == ObjectStatus.Changed)
                    {
                        transport.objectStatus = ObjectStatus.Modified;
                    }

                    notice.Add(obj);
                }

                return new object[0];
            };
        }

        /// <summary>
        /// The stored objects a set call answers, whose list rows (made by rows) the server tells
        /// of in its change notice: as new when the sent object (p[0]) has no id, else as modified.
        /// </summary>
        private List<object> Telling(object[] p, IEnumerable<object> answer, Func<object, IEnumerable<object>> rows)
        {
            var stored = answer.ToList();

            foreach (var row in stored.SelectMany(rows).Select(Copy).Cast<TBaseObject>())
            {
                row.objectStatus = string.IsNullOrEmpty(Id(p[0])) ? ObjectStatus.New : ObjectStatus.Modified;
                notice.Add(row);
            }

            return stored;
        }

        private static object RemoteGameRow(object game)
        {
            return JObject.FromObject(game).ToObject(FindType("TRemoteGame"));
        }

        /// <summary>
        /// The starts of a periodical schedule after the given time (p[0]): from its start every
        /// repeat period until its end, at most p[3] of them.
        /// </summary>
        private static IEnumerable<object> ScheduleTimeline(object[] p)
        {
            var repeat = TimeSpan.FromMinutes(Convert.ToDouble(Member(p[1], "repeatMinutes")));
            var end = (DateTime?)Member(p[1], "end") ?? DateTime.MaxValue - repeat;
            var events = new JArray();

            for (var time = (DateTime)Member(p[1], "start"); time <= end && events.Count < (int)p[3]; time += repeat)
            {
                if (time > (DateTime)p[0])
                {
                    events.Add(new JObject { ["time"] = time, ["skipped"] = false });
                }

                if (repeat <= TimeSpan.Zero)
                {
                    break;
                }
            }

            return new[] { new JObject { ["events"] = events }.ToObject(FindType("TScheduleTimeline")) };
        }

        /// <summary>
        /// Adds the operator's message (p[0]: tables, message) to the chat of each table, which
        /// starts empty; the chat's id is the table's.
        /// </summary>
        private IEnumerable<object> SendToTables(object[] p)
        {
            var type = FindType("TGameChatHistory");
            var chats = new List<object>();

            foreach (var table in Stored(Member(p[0], "tables"), "TPokerTournamentTable"))
            {
                var chat = Stored(Member(table, "guid"), type.Name).FirstOrDefault();

                if (chat == null)
                {
                    chat = JObject.FromObject(new { guid = Member(table, "guid"), tournament = Member(table, "tournament"), name = Member(table, "name") }).ToObject(type);
                    Objects(type.Name).Add(chat);
                }

                var messages = JArray.FromObject(Member(chat, "messages") ?? new object[0]);
                messages.Add(new JObject { ["date"] = DateTime.UtcNow, ["sender"] = current?.user, ["text"] = (string)Member(p[0], "message") });
                Put(chat, "messages", messages);
                chats.Add(chat);
            }

            return chats;
        }

        private static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(name) ?? assembly.GetType(typeof(TGuid).Namespace + "." + name))
                .FirstOrDefault(type => type != null) ?? throw new ArgumentException("Unknown transport type " + name + ".");
        }

        private static object Copy(object obj)
        {
            return JToken.FromObject(obj, Json).ToObject(obj.GetType(), Json);
        }

        /// <summary>
        /// The transport filter's set values (not null, empty or default) against the same-named
        /// members of the object; a member the object lacks is not compared, a collection matches
        /// any item. A period (from, to) keeps the objects whose date lies in it.
        /// </summary>
        private static bool Matches(object filter, object obj)
        {
            var type = filter.GetType();
            var values = type.GetFields(Members).Select(field => (field.Name, Value: field.GetValue(filter)))
                .Concat(type.GetProperties(Members).Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                    .Select(property => (property.Name, Value: property.GetValue(filter))));

            foreach (var (name, value) in values)
            {
                if (name == "from" || name == "to")
                {
                    if (value is DateTime bound && TryGet(obj, "date", out var date) && !InPeriod(date, name == "from" ? bound : null, name == "to" ? bound : null))
                    {
                        return false;
                    }

                    continue;
                }

                var wanted = Keys(value);

                if (wanted.Count > 0 && TryGet(obj, name, out var stored) && !wanted.Contains(Key(stored)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Whether a date lies in a period, from its start up to (not including) its end; an open
        /// side or no date does not leave it out.
        /// </summary>
        private static bool InPeriod(object date, object from, object to)
        {
            return !((DateTime?)date < (DateTime?)from) && !((DateTime?)date >= (DateTime?)to);
        }

        private static bool TryGet(object obj, string name, out object value)
        {
            var field = obj.GetType().GetField(name, Members | BindingFlags.IgnoreCase);
            var property = obj.GetType().GetProperty(name, Members | BindingFlags.IgnoreCase);

            value = field != null ? field.GetValue(obj) : property?.GetValue(obj);

            return field != null || property != null;
        }

        private static List<string> Keys(object value)
        {
            var items = value is IEnumerable list && !(value is string) ? list.Cast<object>() : new[] { value };

            return items.Select(Key).Where(key => key != null).ToList();
        }

        /// <summary>
        /// An id or simple value as text; null when it is not set or not simple.
        /// </summary>
        private static string Key(object value)
        {
            switch (value)
            {
                case TGuid guid:
                    return guid.id;
                case BLBaseGUID guid:
                    return guid.Value;
                case IConvertible simple when !value.Equals(value is string ? string.Empty : Activator.CreateInstance(value.GetType())):
                    return simple.ToString(CultureInfo.InvariantCulture);
                default:
                    return null;
            }
        }

        private static string Id(object obj)
        {
            return TryGet(obj, "guid", out var guid) ? Key(guid) : null;
        }

        private static object Member(object obj, string name)
        {
            return obj != null && TryGet(obj, name, out var value) ? value : null;
        }

        /// <summary>
        /// Sets the field of that name, if the object has one, to the value as the field's type.
        /// </summary>
        private static void Put(object obj, string name, object value)
        {
            var field = obj.GetType().GetField(name, Members);

            field?.SetValue(obj, value == null ? null : JToken.FromObject(value).ToObject(field.FieldType));
        }

        /// <summary>
        /// A copy in which the parts at the paths that have no id yet get new ones, as the server
        /// gives them; a file without a file id gets its id as one.
        /// </summary>
        private static object GiveIds(object obj, params string[] paths)
        {
            var json = JObject.FromObject(obj);

            foreach (var part in paths.SelectMany(json.SelectTokens).OfType<JObject>().ToList())
            {
                if (part["guid"]?.Type != JTokenType.Object)
                {
                    part["guid"] = JObject.FromObject(new TGuid { id = Guid.NewGuid().ToString() });
                }

                if (part["clientFileId"]?.Type == JTokenType.Null)
                {
                    part["clientFileId"] = part["guid"]["id"];
                }
            }

            return json.ToObject(obj.GetType());
        }

        private List<object> Objects(string type)
        {
            if (!store.TryGetValue(type, out var objects))
            {
                store.Add(type, objects = new List<object>());
            }

            return objects;
        }

        private Func<object[], IEnumerable<object>> List(string type)
        {
            return p => Objects(type).Where(obj => p.Length == 0 || p[0] == null || Matches(p[0], obj));
        }

        /// <summary>
        /// The stored objects whose member (an id, or an object with one) is one of the ids of the
        /// transport filter (p[0]); all of them when it names none.
        /// </summary>
        private Func<object[], IEnumerable<object>> OfIds(string type, string member)
        {
            return p =>
            {
                var ids = p.Length == 0 ? null : Member(p[0], "ids");

                return ids == null ? Objects(type) : Objects(type).Where(obj => Keys(ids).Contains(Key(Member(obj, member)) ?? Id(Member(obj, member))));
            };
        }

        private static object PlayerSummary(object user)
        {
            return JObject.FromObject(new { guid = Member(user, "guid"), player = user }).ToObject(FindType("TPlayerSummaryInfo"));
        }

        private Func<object[], IEnumerable<object>> Get(string type)
        {
            return p => Objects(type).Where(obj => Id(obj) == Key(p[0]));
        }

        /// <summary>
        /// The stored objects of the types whose ids are the given id or ids.
        /// </summary>
        private List<object> Stored(object ids, params string[] types)
        {
            var keys = Keys(ids);

            return types.SelectMany(Objects).Where(obj => keys.Contains(Id(obj))).ToList();
        }

        /// <summary>
        /// Deletes the objects with the given id or ids and returns them marked deleted.
        /// </summary>
        private Func<object[], IEnumerable<object>> Delete(params string[] types)
        {
            return p =>
            {
                var deleted = Stored(p[0], types);

                foreach (var type in types)
                {
                    Objects(type).RemoveAll(deleted.Contains);
                }

                foreach (var obj in deleted.OfType<TBaseObject>())
                {
                    obj.objectStatus = ObjectStatus.Deleted;
                }

                return deleted;
            };
        }

        /// <summary>
        /// Replaces the stored object of the same type and id (a type without ids holds one object)
        /// or adds it, with a new id when it has none.
        /// </summary>
        /// <summary>
        /// Replaces the one stored object of a server-wide config.
        /// </summary>
        private IEnumerable<object> SetSingle(object[] p)
        {
            Objects(p[0].GetType().Name).Clear();
            return Set(p);
        }

        private IEnumerable<object> Set(object[] p)
        {
            var obj = KeepFiles(p[0]);
            var objects = Objects(obj.GetType().Name);
            var transport = obj as TBaseObject;

            if (transport != null && string.IsNullOrEmpty(transport.guid?.id))
            {
                transport.guid = new TGuid { id = Guid.NewGuid().ToString() };
            }

            var index = objects.FindIndex(old => Id(old) == Id(obj));

            if (transport != null)
            {
                transport.objectStatus = index < 0 ? ObjectStatus.New : ObjectStatus.Changed;
            }

            if (index < 0)
            {
                objects.Add(obj);
            }
            else
            {
                objects[index] = obj;
            }

            return new[] { obj };
        }

        /// <summary>
        /// Stores the notification, its rule named, and returns its list item, made on the first
        /// save by the operator: active when it is sent at once, else scheduled.
        /// </summary>
        private IEnumerable<object> SetPlayerNotification(object[] p)
        {
            var notification = Set(p).Single();
            var items = Objects("TPlayerNotificationListItem");
            var item = (TBaseObject)items.FirstOrDefault(old => Id(old) == Id(notification));

            if (item == null)
            {
                items.Add(item = (TBaseObject)Activator.CreateInstance(FindType("TPlayerNotificationListItem")));
                SetField(item, "creationDate", DateTime.UtcNow);
                Put(item, "creator", new { name = current?.user });
            }

            foreach (var name in new[] { "guid", "types", "filter", "schedule" })
            {
                TryGet(notification, name, out var value);
                SetField(item, name, value);
            }

            TryGet(notification, "filter", out var filter);
            Put(filter, "ruleName", Member(Stored(Member(filter, "ruleGuid"), "TAccessRuleItem").FirstOrDefault(), "name"));
            TryGet(notification, "texts", out var texts);
            SetField(item, "message", ((IEnumerable)texts)?.Cast<object>().FirstOrDefault());
            TryGet(notification, "schedule", out var schedule);
            TryGet(schedule, "scheduleType", out var type);
            var immediately = Key(type) == Key(Constant("PlayerNotificationScheduleType", "Immediately").id);

            SetField(item, "status", Constant("MessageStatuses", immediately ? "Active" : "Scheduled").id);
            SetField(item, "startedDate", immediately ? DateTime.UtcNow : (object)null);
            item.objectStatus = ((TBaseObject)notification).objectStatus;

            if (immediately)
            {
                Sent(notification, item);
            }

            return new[] { item };
        }

        /// <summary>
        /// A sending of the notification is added to its history, and counted in its list item.
        /// </summary>
        private void Sent(object notification, object item)
        {
            var history = Objects("TPlayerNotificationSendingHistoryItem");
            var filter = Member(notification, "filter");

            history.Add(JObject.FromObject(new
            {
                notification = Member(notification, "guid"), startedDate = DateTime.UtcNow, types = Member(notification, "types"),
                players = Keys(((IEnumerable)Member(filter, "players"))?.Cast<object>().Select(player => Member(player, "name"))).Select(login => new { login }),
                ruleName = Member(filter, "ruleName"), images = Member(notification, "images"), texts = Member(notification, "texts")
            }).ToObject(FindType("TPlayerNotificationSendingHistoryItem")));
            SetField(item, "numberOfSendings", history.Count(sent => Key(Member(sent, "notification")) == Id(notification)));
        }

        /// <summary>
        /// Stores the provider's settings; the statistics stay the server's.
        /// </summary>
        private IEnumerable<object> SetSmsProvider(object[] p)
        {
            var provider = Copy(p[0]);

            Put(provider, "faceStatistics", Member(Stored(Id(provider), "TSmsProvider").FirstOrDefault(), "faceStatistics"));

            return Set(new[] { provider });
        }

        private List<object> GeoIpProviders(object type)
        {
            return Objects("TGeoIpProvider").Where(provider => Key(Member(provider, "type")) == Key(type)).ToList();
        }

        /// <summary>
        /// A stored provider takes the sent update period; one of a type not stored yet is stored,
        /// not active.
        /// </summary>
        private IEnumerable<object> SetGeoIpProvider(object[] p)
        {
            var stored = Stored(Member(p[0], "guid"), "TGeoIpProvider");

            if (stored.Count == 0 && GeoIpProviders(Member(p[0], "type")).Count == 0)
            {
                var provider = Set(p).Single();

                Put(provider, "active", false);
                return new[] { provider };
            }

            stored.ForEach(provider => Put(provider, "updatePeriodDays", Member(p[0], "updatePeriodDays")));

            return stored;
        }

        /// <summary>
        /// The provider of the type becomes the one active provider; a type with no provider set up
        /// cannot be activated.
        /// </summary>
        private IEnumerable<object> ActivateGeoIpProvider(object[] p)
        {
            if (GeoIpProviders(p[0]).Count == 0)
            {
                throw new InvalidOperationException("No GeoIP provider of this type is set up.");
            }

            foreach (var provider in Objects("TGeoIpProvider"))
            {
                Put(provider, "active", Key(Member(provider, "type")) == Key(p[0]));
            }

            return GeoIpProviders(p[0]);
        }

        /// <summary>
        /// The location of the address (p[0]) in the first GeoIpRange of the seed, of the active
        /// provider's type, that holds it.
        /// </summary>
        private IEnumerable<object> CheckIpLocation(object[] p)
        {
            var types = Objects("TGeoIpProvider").Where(provider => (bool)Member(provider, "active")).Select(provider => Key(Member(provider, "type"))).ToList();
            var address = Hex((string)p[0]);

            return Objects(nameof(GeoIpRange)).Cast<GeoIpRange>()
                .Where(range => types.Contains(range.provider?.id) && Hex(range.from).Length == address.Length
                    && string.CompareOrdinal(Hex(range.from), address) <= 0 && string.CompareOrdinal(address, Hex(range.to)) <= 0)
                .Take(1).Select(range => JObject.FromObject(range).ToObject(FindType("TIpLocation")));
        }

        /// <summary>
        /// The address's bytes as text, which sorts as the address does among addresses of its kind.
        /// </summary>
        private static string Hex(string ip)
        {
            return BitConverter.ToString(System.Net.IPAddress.Parse(ip).GetAddressBytes());
        }

        /// <summary>
        /// Stores the comment the args describe: a changed one keeps its author and date, a new one
        /// is the logged-in operator's, now, on the stored player.
        /// </summary>
        private IEnumerable<object> SetPlayerComment(object[] p)
        {
            var args = p[0].GetType().GetMethod("GetTransport")?.Invoke(p[0], null) ?? p[0];
            var admin = Objects("TUser").FirstOrDefault(user => Equals(Member(user, "name"), current?.user)) ?? new { name = current?.user };
            var comment = Stored(Member(args, "commentGuid"), "TPlayerComment").FirstOrDefault()
                ?? JObject.FromObject(new { admin, player = Stored(Member(args, "playerGuid"), "TUser").Single(), date = DateTime.UtcNow }).ToObject(FindType("TPlayerComment"));

            Put(comment, "comment", Member(args, "commentText"));

            return Set(new[] { comment });
        }

        /// <summary>
        /// The pending ones of the transfers get the status.
        /// </summary>
        private IEnumerable<object> SetTransferStatus(object ids, string status)
        {
            var transfers = Stored(ids, "TPlayerToPlayerTransfer").Where(transfer => Key(Member(transfer, "status")) == Constant("TransferStatuses", "Pending").id.id).ToList();

            foreach (var transfer in transfers.Cast<TBaseObject>())
            {
                Put(transfer, "status", Constant("TransferStatuses", status).id);
                transfer.objectStatus = ObjectStatus.Changed;
            }

            return transfers;
        }

        /// <summary>
        /// Of the user's wallets, the one of the wallet type becomes preferred, the others not.
        /// </summary>
        private IEnumerable<object> MakeWalletPreferred(object[] p)
        {
            var wallets = Objects("TUserWallet").Where(wallet => Key(Member(wallet, "user")) == Key(p[0])).ToList();

            wallets.ForEach(wallet => Put(wallet, "preferred", Key(Member(wallet, "walletType")) == Key(p[1])));

            return wallets;
        }

        /// <summary>
        /// The amount is added to the user's unpaid revenue in the wallet.
        /// </summary>
        private IEnumerable<object> AdjustRevenue(object[] p)
        {
            var revenues = Objects("TUnpaidRevenue").Where(revenue => Key(Member(revenue, "user")) == Key(p[0]) && Key(Member(revenue, "wallet")) == Key(p[1])).ToList();

            revenues.ForEach(revenue => Put(revenue, "balance", (decimal)Member(revenue, "balance") + (decimal)p[2]));

            return revenues;
        }

        /// <summary>
        /// The sent statuses of the fields the server lets change become theirs, each within the
        /// statuses the field allows; the other settings are replaced.
        /// </summary>
        private IEnumerable<object> SetRegistrationSettings(object[] p)
        {
            var stored = Objects("TRegistrationSettings").FirstOrDefault();
            var fields = ((IEnumerable)Member(stored, "fields") ?? new object[0]).Cast<object>().ToList();
            var settings = Copy(p[0]);

            foreach (var field in fields.Where(field => (bool)Member(field, "changeable")))
            {
                var sent = ((IEnumerable)Member(settings, "fields")).Cast<object>().FirstOrDefault(item => (string)Member(item, "name") == (string)Member(field, "name"));

                foreach (var (status, range) in new[] { ("registrationStatus", "registrationStatusesRange"), ("profileStatus", "profileStatusesRange") })
                {
                    if (Keys(Member(field, range)).Concat(Keys(Member(field, range + "ForEmailConfirmation"))).Contains(Key(Member(sent, status))))
                    {
                        Put(field, status, Member(sent, status));
                    }
                }
            }

            Put(settings, "fields", fields);

            return SetSingle(new[] { settings });
        }

        private IEnumerable<object> CancelPlayerNotification(object[] p)
        {
            var items = Objects("TPlayerNotificationListItem").Where(obj => Id(obj) == Key(p[0])).Cast<TBaseObject>().ToList();

            foreach (var item in items)
            {
                SetField(item, "status", Constant("MessageStatuses", "Canceled").id);
                Put(item, "finisher", new { user = new { name = current?.user } });
                SetField(item, "finishedDate", DateTime.UtcNow);
                item.objectStatus = ObjectStatus.Changed;
            }

            return items;
        }

        /// <summary>
        /// The stored object, marked changed.
        /// </summary>
        private static object Changing(object obj)
        {
            ((TBaseObject)obj).objectStatus = ObjectStatus.Changed;

            return obj;
        }

        private static void SetField(object obj, string name, object value)
        {
            obj.GetType().GetField(name, Members).SetValue(obj, value);
        }

        private TSessionConstant Constant(string group, string name)
        {
            return Objects("TSessionConstant").Cast<TSessionConstant>().First(constant => constant.group == group && constant.name == name);
        }

        private string PlayerType()
        {
            return Objects("TSessionConstant").Cast<TSessionConstant>().FirstOrDefault(constant => constant.group == "UserTypes" && constant.name == "Player")?.id.id;
        }

        private TGuid PackStatus(string name)
        {
            return Objects("TSessionConstant").Cast<TSessionConstant>().FirstOrDefault(constant => constant.group == "AvatarsPackStatusIds" && constant.name == name)?.id;
        }

        private IEnumerable<object> SetPacksStatus(object ids, string status)
        {
            var packs = Stored(ids, Packs);

            packs.ForEach(pack => Put(pack, "status", PackStatus(status)));

            return packs.Select(Changing).ToList();
        }

        private static DateTimeZone Zone(object timezone)
        {
            return DateTimeZoneProviders.Tzdb[(string)Member(timezone, "id")];
        }

        /// <summary>
        /// A local time of the time zone (a TTimeZone) in UTC; null stays null.
        /// </summary>
        private static object Utc(object local, object timezone)
        {
            return local == null ? null : (object)LocalDateTime.FromDateTime((DateTime)local).InZoneLeniently(Zone(timezone)).ToDateTimeUtc();
        }

        private IEnumerable<object> PacksNamed(string mask)
        {
            return Objects(Packs).Where(pack => ((string)Member(pack, "name") ?? string.Empty).IndexOf(mask ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Packs whose name contains the mask, published ones only if asked, at most as many as asked.
        /// </summary>
        private IEnumerable<object> FindPacks(object[] p)
        {
            return PacksNamed((string)p[0])
                .Where(pack => !(bool)p[1] || Key(Member(pack, "status")) == PackStatus("Published")?.id)
                .Take((int)p[2])
                .Select(PackForEdit);
        }

        /// <summary>
        /// The packs whose name contains the filter's name, of the filter's statuses if it names any;
        /// the filter is the report's transport filter.
        /// </summary>
        private IEnumerable<object> ListPacks(object[] p)
        {
            var filter = p.FirstOrDefault();
            var statuses = Keys(Member(filter, "statuses"));

            return PacksNamed((string)Member(filter, "name")).Where(pack => statuses.Count == 0 || statuses.Contains(Key(Member(pack, "status"))));
        }

        /// <summary>
        /// A stored pack as it is edited: its planned dates (else its actual ones) as local times of its time zone.
        /// </summary>
        private static object PackForEdit(object item)
        {
            var pack = JToken.FromObject(item, Json).ToObject(FindType("TAvatarsPack"), Json);
            var zone = Zone(Member(item, "timezone"));

            foreach (var (name, planned) in PackDates)
            {
                var utc = (DateTime?)Member(item, planned) ?? (DateTime?)Member(item, name);

                Put(pack, name, utc == null ? null : (object)Instant.FromDateTimeUtc(DateTime.SpecifyKind(utc.Value, DateTimeKind.Utc)).InZone(zone).ToDateTimeUnspecified());
            }

            return pack;
        }

        /// <summary>
        /// Saves an edited pack as a row of the packs list: its local dates become the planned UTC
        /// ones, the server keeps its status (a new one is unpublished) and actual dates, counts its
        /// avatars, notes the editor and gives its new avatars and their files ids.
        /// </summary>
        private IEnumerable<object> SetPack(object edited, bool system)
        {
            var pack = GiveIds(edited, "avatars[*]", "avatars[*].image");
            var stored = Stored(Id(pack), Packs).FirstOrDefault();
            var item = JToken.FromObject(pack, Json).ToObject(FindType(Packs), Json);

            foreach (var (name, planned) in PackDates)
            {
                Put(item, planned, Utc(Member(pack, name), Member(pack, "timezone")));
                Put(item, name, Member(stored, name));
            }

            Put(item, "status", Member(stored, "status") ?? PackStatus("Unpublished"));
            Put(item, "total", (Member(pack, "avatars") as Array)?.Length ?? 0);
            Put(item, "system", system);
            Put(item, "lastEdited", DateTime.UtcNow);
            Put(item, "lastEditor", new { name = current?.user });

            return Set(new[] { item });
        }

        /// <summary>
        /// Publishes the packs; the archive date and time zone given (or none) become the packs'.
        /// </summary>
        private IEnumerable<object> PublishPacks(object[] p)
        {
            var guids = Member(p[0], "guids");

            foreach (var pack in Stored(guids, Packs))
            {
                var timezone = Member(p[0], "timezone") ?? Member(pack, "timezone");

                Put(pack, "timezone", timezone);
                Put(pack, "plannedArchiveDate", Utc(Member(p[0], "archiveDate"), timezone));
            }

            return SetPacksStatus(guids, "Published");
        }

        /// <summary>
        /// The first pack gets the avatars of the others, which are deleted.
        /// </summary>
        private IEnumerable<object> MergePacks(object[] p)
        {
            var ids = Keys(p[0]);

            var packs = ids.SelectMany(id => Stored(id, Packs)).ToList();

            if (packs.Count > 1)
            {
                Put(packs[0], "avatars", packs.SelectMany(pack => (IEnumerable<object>)Member(pack, "avatars") ?? new object[0]).ToList());
                Put(packs[0], "total", packs.Sum(pack => (int?)Member(pack, "total") ?? 0));
                Objects(Packs).RemoveAll(packs.Skip(1).Contains);
                packs.Skip(1).Cast<TBaseObject>().ToList().ForEach(pack => pack.objectStatus = ObjectStatus.Deleted);
            }

            return packs.Take(1).Select(Changing).Concat(packs.Skip(1));
        }

        /// <summary>
        /// The predefined packs become the stored packs of the given ids, in that order; the server
        /// keeps only their ids, the packs themselves being in the packs store.
        /// </summary>
        private IEnumerable<object> SetPredefinedAvatars(object[] p)
        {
            var packs = Keys(Member(p[0], "packIds")).SelectMany(id => Stored(id, Packs)).ToList();
            var type = FindType("TPredefinedAvatarsSettingsPack");

            Objects(type.Name).Clear();
            Objects(type.Name).AddRange(packs.Select(pack => JObject.FromObject(new { guid = Member(pack, "guid") }).ToObject(type)));

            return packs.Select(Predefined).ToList();
        }

        /// <summary>
        /// A stored pack as a predefined one (the predefined packs show the packs as they are now).
        /// </summary>
        private static object Predefined(object pack)
        {
            var item = JToken.FromObject(pack).ToObject(FindType("TPredefinedAvatarsSettingsPack"));

            Put(item, "total", (Member(pack, "avatars") as Array)?.Length ?? 0);

            return item;
        }

        /// <summary>
        /// For each login mask ('*' any text, case ignored) the stored users of the given types
        /// (none: any) and face (null: any), marked single when there is exactly one.
        /// </summary>
        private IEnumerable<object> FindUsers(object[] p)
        {
            var types = Keys(p[1]);
            var users = Objects("TUser").Where(user => (types.Count == 0 || TryGet(user, "userType", out var type) && types.Contains(Key(type)))
                && (p[2] == null || TryGet(user, "face", out var face) && Equals(face, p[2]))).ToList();

            return ((IEnumerable<string>)p[0]).Select(mask =>
            {
                var pattern = new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
                var found = users.Where(user => TryGet(user, "name", out var name) && name is string text && pattern.IsMatch(text)).ToList();

                return JObject.FromObject(new { searchMask = mask, single = found.Count == 1, users = found }).ToObject(FindType("TFoundUsersList"));
            }).ToList();
        }

        /// <summary>
        /// Whether the text fits the mask ('*' any text, case ignored); no mask fits any text.
        /// </summary>
        private static bool Fits(object mask, object text)
        {
            return string.IsNullOrEmpty((string)mask) || Regex.IsMatch((string)text ?? string.Empty, "^" + Regex.Escape((string)mask).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The suspicious hands of the filter's faces (none named: all) whose hero's login and
        /// nickname fit its masks, dated in its period, of its game types, wallets (of the bets) and
        /// seats, at high stakes when it asks so, with bets (the hero's loss) and rake of at least
        /// its amounts and with any of its attributes.
        /// </summary>
        private IEnumerable<object> SuspiciousHands(object[] p)
        {
            var filter = p.FirstOrDefault();
            var faces = Keys(Member(filter, "faces"));

            return Objects("TSuspiciousPokerHand").Where(hand => (faces.Count == 0 || faces.Contains(Key(Member(hand, "face"))))
                && Fits(Member(Member(filter, "playerLogin"), "mask"), Member(Member(hand, "heroGamer"), "login"))
                && Fits(Member(Member(filter, "playerNickname"), "mask"), Member(hand, "heroNickname"))
                && InPeriod(Member(hand, "date"), Member(filter, "from"), Member(filter, "to"))
                && AnyOf(Member(filter, "gameTypes"), Member(Member(hand, "game"), "gameType"))
                && (!Equals(Member(filter, "highStake"), true) || Equals(Member(Member(hand, "game"), "highStake"), true))
                && AnyOf(Member(filter, "wallets"), Member(Member(hand, "bets"), "wallet"))
                && AnyOf(Member(filter, "seats"), Member(Member(hand, "game"), "seats"))
                && AtLeast(Member(filter, "loss"), Member(Member(hand, "bets"), "amount"))
                && AtLeast(Member(filter, "rake"), Member(Member(hand, "rake"), "amount"))
                && AnyOf(Member(filter, "attributes"), Member(hand, "attributes")));
        }

        /// <summary>
        /// No wanted value set lets every stored value through, else one of them must be stored.
        /// </summary>
        private static bool AnyOf(object wanted, object stored)
        {
            var keys = Keys(wanted);

            return keys.Count == 0 || Keys(stored).Any(keys.Contains);
        }

        /// <summary>
        /// No least amount lets every stored one through, else the stored amount must reach it.
        /// </summary>
        private static bool AtLeast(object least, object stored)
        {
            return least == null || stored != null && (decimal)stored >= (decimal)least;
        }

        /// <summary>
        /// The settings of every face and the default replace the stored ones.
        /// </summary>
        private IEnumerable<object> SetAppearance(object[] p)
        {
            var settings = ((IEnumerable)Member(p[0], "settings")).Cast<object>().Select(KeepFiles).ToList();

            Objects("TGameClientAppearance").Clear();
            Objects("TGameClientAppearance").AddRange(settings);

            return settings;
        }

        /// <summary>
        private Func<object[], IEnumerable<object>> ByFace(string type)
        {
            return p => Objects(type).Where(obj => (string)Member(obj, "face") == (string)p[0]);
        }

        private static bool SameGame(object game, JToken id)
        {
            return (string)Member(game, "id") == (string)id["id"] && Key(Member(game, "type")) == (string)id["type"]?["id"];
        }

        /// <summary>
        /// Stores sent image bytes as a new file of the object, and empty bytes as no image; no
        /// bytes keep the image it has.
        /// </summary>
        private void PutImage(object obj, object bytes)
        {
            if (bytes != null)
            {
                Put(obj, "image", ((byte[])bytes).Length == 0 ? null : KeepFile(JObject.FromObject(new { guid = (object)null, clientFileId = (object)null, bytes })));
            }
        }

        /// <summary>
        /// A copy of the object whose files (TFileStorageItem) the server keeps.
        /// </summary>
        private object KeepFiles(object obj)
        {
            var json = JToken.FromObject(obj, Json);

            foreach (var file in json.SelectTokens("$..clientFileId").Select(id => id.Parent.Parent).OfType<JObject>().Where(file => file.ContainsKey("bytes")).ToList())
            {
                KeepFile(file);
            }

            return json.ToObject(obj.GetType(), Json);
        }

        /// <summary>
        /// A sent file (its bytes) becomes a file of the server, which gives it an id (unless it has
        /// one) and that id as its client file id (unless it has one); a file named by its id alone
        /// becomes the kept file of that id.
        /// </summary>
        private JObject KeepFile(JObject file)
        {
            if (file["guid"]?.Type != JTokenType.Object)
            {
                file["guid"] = JObject.FromObject(new TGuid { id = Guid.NewGuid().ToString() });
            }

            var id = (string)file["guid"]["id"];

            if (file["clientFileId"]?.Type != JTokenType.String)
            {
                file["clientFileId"] = id;
            }

            if (file["bytes"]?.Type == JTokenType.Bytes)
            {
                files[id] = (JObject)file.DeepClone();
            }
            else if (files.TryGetValue(id, out var kept))
            {
                file.Merge(kept);
            }

            return file;
        }

        /// <summary>
        /// The bytes of the kept file of the client file id; null when there is none.
        /// </summary>
        private byte[] FileBytes(string clientFileId)
        {
            lock (store)
            {
                return files.Values.FirstOrDefault(file => (string)file["clientFileId"] == clientFileId)?["bytes"].ToObject<byte[]>();
            }
        }

        /// <summary>
        /// Serves the files of this stand-in, and of the others of the address, over HTTP at the
        /// address: GET &lt;address&gt;&lt;clientFileId&gt; answers the file's bytes, else 404.
        /// </summary>
        private void Serve(string address)
        {
            lock (Served)
            {
                if (!Served.TryGetValue(address, out var standIns))
                {
                    var listener = new HttpListener();

                    listener.Prefixes.Add(address);
                    listener.Start();
                    Served.Add(address, standIns = new List<ServerStandIn>());
                    Task.Run(() => Listen(listener, standIns));
                }

                standIns.Add(this);
            }
        }

        private static async Task Listen(HttpListener listener, List<ServerStandIn> standIns)
        {
            while (true)
            {
                var context = await listener.GetContextAsync();

                _ = Task.Run(() => Answer(context, standIns));
            }
        }

        /// <summary>
        /// A request the client gives up fails alone.
        /// </summary>
        private static void Answer(HttpListenerContext context, List<ServerStandIn> standIns)
        {
            var id = Uri.UnescapeDataString(context.Request.Url.Segments.Last());
            byte[] bytes;

            lock (Served)
            {
                bytes = standIns.Select(standIn => standIn.FileBytes(id)).LastOrDefault(found => found != null);
            }

            context.Response.StatusCode = bytes == null ? 404 : 200;
            context.Response.OutputStream.Write(bytes ?? new byte[0], 0, bytes?.Length ?? 0);
            context.Response.Close();
        }

        /// <summary>
        /// The game's image and, for each wallet it has parameters for, the sent values of the
        /// parameters the game has (the client sends those it lacks as defaults).
        /// </summary>
        private IEnumerable<object> SetCasinoGameSettings(object[] p)
        {
            var games = Stored(Id(p[0]), "TCasinoGameSettings");

            foreach (var game in games)
            {
                PutImage(game, Member(p[0], "image"));

                foreach (var set in ((IEnumerable)Member(p[0], "parameters") ?? new object[0]).Cast<object>())
                {
                    var group = ((IEnumerable)Member(game, "parameters") ?? new object[0]).Cast<object>().FirstOrDefault(old => Key(Member(old, "walletType")) == Key(Member(set, "walletType")));

                    foreach (var (name, sent) in new[] { ("autoplay", "autoplayParameters"), ("doubleUp", "doubleUp"), ("minimumReelSpinTime", "minimumReelSpinTime") })
                    {
                        if (Member(group, name) != null)
                        {
                            Put(group, name, Member(set, sent));
                        }
                    }

                    if (Member(group, "payoutPercent") is object payout)
                    {
                        Put(payout, "value", Member(set, "payoutPercent"));
                    }
                }
            }

            return games;
        }

        /// <summary>
        /// Resets the machines of a game table: all of them start again with an empty game bank;
        /// a reset of the general parameters only leaves the banks.
        /// </summary>
        private IEnumerable<object> ResetGameMachines(object[] p)
        {
            var tables = Stored(p[0], "TCasinoGameConfigAndStats");

            if (!(bool)p[1])
            {
                tables.ForEach(table => Put(Member(table, "gameBank"), "amount", 0m));
            }

            return tables.Select(Changing).ToList();
        }

        /// <summary>
        /// Enables or disables a remote game and sets its image; an external game also gets the
        /// sent name, system and external id, and one without an id is added as a new external game.
        /// </summary>
        private IEnumerable<object> SetRemoteGame(object[] p)
        {
            var game = Stored(Id(p[0]), "TRemoteGameSettings").FirstOrDefault();

            if (game == null)
            {
                Objects("TRemoteGameSettings").Add(game = Activator.CreateInstance(FindType("TRemoteGameSettings")));
                Put(game, "guid", new TGuid { id = Guid.NewGuid().ToString() });
                Put(game, "remoteGameType", Constant("RemoteGameTypeIds", "External").id);
            }

            Put(game, "enabled", Member(p[0], "active"));
            PutImage(game, Member(p[0], "image"));

            foreach (var name in new[] { "name", "remoteSystemId", "externalGameId" })
            {
                var value = Member(p[0], name);

                if (value != null)
                {
                    Put(game, name, value);
                }
            }

            return new[] { game };
        }

        /// <summary>
        /// A row for each lobby tab and the table banners of each face's games list config: its
        /// name (the first), type, number of games and their images.
        /// </summary>
        private IEnumerable<object> GamesLists(object[] p)
        {
            var type = FindType("TGameClientAppearanceGamesListItem");

            return Objects("TGamesClientAppearanceGamesListConfig").Select(JObject.FromObject).Select(WithGames).SelectMany(config =>
                (config["tabs"] as JArray ?? new JArray()).Select(list => (list, kind: "LobbyTab")).Append((list: config["banners"], kind: "TableBanners"))
                    .Where(item => item.list is JObject)
                    .Select(item =>
                    {
                        var games = (item.list["games"] as JArray ?? new JArray()).ToList();

                        return new JObject
                        {
                            ["guid"] = item.list["guid"],
                            ["face"] = config["face"],
                            ["name"] = item.list.SelectToken("names[0].value"),
                            ["type"] = JObject.FromObject(Constant("GameClientAppearanceGamesListTypeId", item.kind).id),
                            ["totalGames"] = games.Count,
                            ["images"] = new JArray(games.Select(game => game["image"]).Where(image => image is JObject))
                        }.ToObject(type);
                    })).ToList();
        }

        /// <summary>
        /// Replaces the face's games list config: new tabs get ids, and each game named becomes the
        /// stored game of that id and type.
        /// </summary>
        private IEnumerable<object> SetGamesListConfig(object[] p)
        {
            var type = FindType("TGamesClientAppearanceGamesListConfig");
            var config = WithGames(JObject.FromObject(GiveIds(p[0], "tabs[*]", "banners"))).ToObject(type);

            Objects(type.Name).RemoveAll(old => (string)Member(old, "face") == (string)Member(config, "face"));
            Objects(type.Name).Add(config);

            return new[] { config };
        }

        /// <summary>
        /// The config (as JSON) whose tabs and banners hold the lobby's games of their ids and
        /// types as they are stored now.
        /// </summary>
        private JObject WithGames(JObject config)
        {
            var games = LobbyGames().Select(game => game.Game).ToList();

            foreach (var list in config.SelectTokens("tabs[*].games").Concat(config.SelectTokens("banners.games")).OfType<JArray>().ToList())
            {
                list.Replace(new JArray(list.SelectMany(id => games.Where(game => SameGame(game, id))).Select(JObject.FromObject)));
            }

            return config;
        }

        /// <summary>
        /// The games config whose remote systems hold the stored remote games of their ids (the one
        /// store of remote games): each by its name, as a remote game, in its wallet.
        /// </summary>
        private object GamesConfig(object config)
        {
            var json = JObject.FromObject(config);
            var remote = Constant("GameMetaTypes", "Remote").id;

            foreach (var system in (json["remoteSystems"] as JArray ?? new JArray()).OfType<JObject>())
            {
                system["games"] = JArray.FromObject(Objects("TRemoteGameSettings").Where(game => Key(Member(game, "remoteSystemId")) == (string)system["guid"]?["id"]).Select(game => new
                {
                    guid = Member(game, "guid"), caption = Member(game, "name"), metaTypes = new[] { remote }, wallets = Member(game, "walletType") is TGuid wallet ? new[] { wallet } : new TGuid[0]
                }));
            }

            return json.ToObject(config.GetType());
        }

        /// <summary>
        /// The games a lobby can offer, made from the stored casino games (in the group Casino, of
        /// their face, none: of every face) and remote games (in the group of their remote system,
        /// of every face), with their names, images, the settings they show and, for a remote game,
        /// its state.
        /// </summary>
        private List<(string Face, string Group, object Game)> LobbyGames()
        {
            var type = FindType("TGameClientAppearanceGame");
            var systems = Objects("TGamesConfig").SelectMany(config => ((IEnumerable)Member(config, "remoteSystems"))?.Cast<object>() ?? new object[0]).ToList();
            var casino = Objects("TCasinoGameSettings").Select(game => ((string)Member(game, "face"), "Casino", JObject.FromObject(new
            {
                id = Id(game), type = Constant("GameClientAppearanceGameTypeId", "Casino").id, referenceId = Member(game, "guid"), name = Member(game, "name"), category = Member(game, "category"), image = Member(game, "image")
            }).ToObject(type)));
            var remote = Objects("TRemoteGameSettings").Select(game =>
            {
                var system = (string)Member(systems.FirstOrDefault(item => Id(item) == Key(Member(game, "remoteSystemId"))), "name");
                var external = Key(Member(game, "remoteGameType")) == Constant("RemoteGameTypeIds", "External").id.id;

                return ((string)null, system, JObject.FromObject(new
                {
                    id = Id(game), type = Constant("GameClientAppearanceGameTypeId", external ? "External" : "Remote").id, referenceId = Member(game, "guid"), name = Member(game, "name"),
                    remoteSystemName = system, enabled = Member(game, "enabled"), image = Member(game, "image")
                }).ToObject(type));
            });

            return casino.Concat(remote).ToList();
        }

        /// <summary>
        /// The lobby's games of the face (p[0]) by group, to choose from.
        /// </summary>
        private IEnumerable<object> SelectGames(object[] p)
        {
            var face = (string)p[0];
            var groups = LobbyGames().Where(game => game.Face == null || game.Face == face).GroupBy(game => game.Group)
                .Select(group => new { groupName = group.Key, games = group.Select(game => new { id = Member(game.Game, "id"), caption = Member(game.Game, "name"), type = Member(game.Game, "type"), face }) });

            return new[] { JObject.FromObject(new { face, groups }).ToObject(FindType("TGameClientAppearanceSelectGames")) };
        }

        /// <summary>
        /// A row of the games list with the image of its game's settings and the payout percent
        /// they hold for its wallet, if any.
        /// </summary>
        private object GameRow(object row)
        {
            var settings = Stored(Id(row), "TCasinoGameSettings").FirstOrDefault();

            if (settings == null)
            {
                return row;
            }

            var group = ((IEnumerable)Member(settings, "parameters") ?? new object[0]).Cast<object>().FirstOrDefault(item => Key(Member(item, "walletType")) == Key(Member(row, "wallet")));

            var payout = Member(group, "payoutPercent");

            row = Copy(row);
            Put(row, "image", Member(settings, "image"));
            Put(row, "usePayoutPercent", payout != null);
            Put(row, "payoutPercent", payout == null ? 0 : (int)Member(payout, "value") / 100.0);

            return row;
        }

        /// <summary>
        /// A row for each stored provider (its faces, those of its configs and statistics; its
        /// sendings, the successes and failures of its statistics) and the stored rows of no
        /// provider (the row of disabled SMS notifications).
        /// </summary>
        private IEnumerable<object> SmsProviders(object[] p)
        {
            var type = FindType("TSmsProviderListItem");
            var providers = Objects("TSmsProvider").Select(provider =>
            {
                var statistics = ((IEnumerable)Member(provider, "faceStatistics"))?.Cast<object>().ToList() ?? new List<object>();
                var days = statistics.SelectMany(face => ((IEnumerable)Member(face, "days"))?.Cast<object>() ?? new object[0]).ToList();
                var failed = days.Sum(day => (int)Member(day, "failures"));
                var faces = (((IEnumerable)Member(provider, "faceConfigs"))?.Cast<object>() ?? new object[0]).Concat(statistics).Select(face => (string)Member(face, "face")).Distinct();

                return JObject.FromObject(new
                {
                    guid = Member(provider, "guid"), type = Member(provider, "type"), faces, sendingStatsFailed = failed,
                    sendingStatsTotal = failed + days.SelectMany(day => ((IEnumerable)Member(day, "successes"))?.Cast<object>() ?? new object[0]).Sum(success => (int)Member(success, "count"))
                }).ToObject(type);
            }).ToList();

            return providers.Concat(Objects(type.Name).Where(row => Stored(Id(row), "TSmsProvider").Count == 0));
        }

        /// <summary>
        /// The names of the stored levels, each in the default language (else its first name).
        /// </summary>
        private IEnumerable<object> LevelNames(object[] p)
        {
            var language = Constant("Options", "DefaultLanguageCode").id.id;
            var names = Objects("TCompPointsLevel").Select(level =>
            {
                var localized = ((IEnumerable)Member(level, "name") ?? new object[0]).Cast<object>().ToList();

                return new { id = Member(level, "guid"), value = Member(localized.FirstOrDefault(name => (string)Member(Member(name, "language"), "code") == language) ?? localized.FirstOrDefault(), "value") };
            });

            return new[] { JObject.FromObject(new { compPointsLevelNames = names }).ToObject(FindType("TPlayerLevelNames")) };
        }

        /// <summary>
        /// The payout details of a stored level (p[1]) when the kind asked (p[0]) is a level's
        /// benefits: those stored for it, else empty totals.
        /// </summary>
        private IEnumerable<object> LevelPayoutDetails(object[] p)
        {
            var type = FindType("TPlayerLevelPayoutDetails");

            return Stored(p[1], "TCompPointsLevel").Where(level => Key(p[0]) == Constant("PromotionPayoutDetailsTypeIds", "LevelBenefit").id.id).Select(level => Stored(p[1], type.Name).FirstOrDefault()
                ?? JObject.FromObject(new { guid = Member(level, "guid"), playersCount = 0, promoBonusCounters = new object[0] }).ToObject(type));
        }

        /// <summary>
        /// A new one-time password for the stored user of the type asked, named by its id or login.
        /// </summary>
        private IEnumerable<object> OneTimeAuthorization(object[] p)
        {
            return Objects("TUser").Where(user => Key(Member(user, "userType")) == Key(Member(p[0], "userType"))
                && (Member(p[0], "user") == null ? (string)Member(user, "name") == (string)Member(p[0], "login") : Id(user) == Key(Member(p[0], "user"))))
                .Select(user => JObject.FromObject(new { userType = Member(user, "userType"), user = Member(user, "guid"), login = Member(user, "name"), password = Guid.NewGuid().ToString("N").Substring(0, 10) })
                    .ToObject(FindType("TOneTimeAuthorizationInfo")));
        }

        private IEnumerable<object> Login(object[] p)
        {
            current = operators.FirstOrDefault(account => account.user == (string)p[0] && account.password == (string)p[1]);

            if (current == null)
            {
                throw new UnauthorizedAccessException("Wrong user name or password.");
            }

            return new object[0];
        }

        private class Operator
        {
            public string user;

            public string password;

            public string[] permissions = new string[0];
        }
    }

    /// <summary>
    /// A range of addresses in a GeoIP provider's database (seed type
    /// Com.Torsatra.ServiceManager.StandIn.GeoIpRange).
    /// </summary>
    public class GeoIpRange
    {
        public TGuid provider;

        public string from;

        public string to;

        public string country;

        public string region;

        public string city;
    }
}
