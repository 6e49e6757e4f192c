// Stands in for the game server: an in-process server answering the client's calls from memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.TransportLayer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
        /// Keeps the types of objects held in fields of a base type ("$type" in the seed).
        /// </summary>
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });

        private readonly Dictionary<string, List<object>> store = new Dictionary<string, List<object>>();

        private readonly Dictionary<string, Func<object[], IEnumerable<object>>> table;

        private readonly List<Operator> operators;

        private readonly List<string> features;

        private Operator current;

        public ServerStandIn(string seedPath)
        {
            var seed = JObject.Parse(File.ReadAllText(seedPath));

            operators = seed["operators"]?.ToObject<List<Operator>>() ?? new List<Operator>();
            features = seed["features"]?.ToObject<List<string>>() ?? new List<string>();

            foreach (var property in ((JObject)seed["objects"] ?? new JObject()).Properties())
            {
                var type = FindType(property.Name);

                Objects(type.Name).AddRange(property.Value.Select(item => item.ToObject(type, Json)));
            }

            table = new Dictionary<string, Func<object[], IEnumerable<object>>>
            {
                { "LOGIN", Login },
                { "LOGOUT", p => { current = null; return new object[0]; } },
                { "GET_FEATURES", p => features },
                { "GET_PERMISSIONS", p => (current ?? throw new UnauthorizedAccessException("Not logged in.")).permissions },
                { "GET_SESSION_CONSTANTS", List("TSessionConstant") },
                { "GET_DICTIONARIES", List("TDictionary") },
                { "GET_ACC_CLUB_GAMES_BALANCE", List("TAccCasinoBalance") },
                { "LIST_COMP_POINTS_LEVELS", List("TCompPointsLevel") },
                { "GET_PREDEFINED_AVATARS_SETTINGS", List("TPredefinedAvatarsSettingsPack") },
                { "GET_AVATARS_USAGE_STATISTICS", List("TAvatarUsageStats") },
                { "GET_GAME_CLIENTS_APPEARANCE_SETTINGS", List("TGameClientAppearance") },
                { "GET_COMMON_GAME_CONFIG", List("TCommonGameConfig") },
                { "GET_EXTERNAL_REMOTE_GAMES_FOR_FILTER", List("TExternalRemoteSystemGames") },
                { "GET_PLAYER_GROUPS", List("TPlayerGroup") },
                { "GET_PLAYER_GROUP_USAGES", List("TPlayerGroupUsage") },
                { "GET_ONE_TIME_AUTHORIZATION_INFO", List("TOneTimeAuthorizationInfo") },
                { "GET_PLAYER_NOTIFICATION", Get("TPlayerNotification") },
                { "GET_AVATARS_PACK_FOR_EDIT", Get("TAvatarsPack") },
                { "GET_CASINO_GAME_SETTINGS", Get("TCasinoGameSettings") },
                { "GET_REMOTE_GAME", Get("TRemoteGameSettings") },
                { "SET_PLAYER_NOTIFICATION", Set },
                { "SET_STANDARD_AVATARS_PACK", Set },
                { "SET_SYSTEM_AVATARS_PACK", Set },
                { "SET_COMMON_GAME_CONFIG", Set },
                { "SET_PLAYER_GROUP", Set },
                { "DELETE_PLAYER_COMMENT", Delete("TPlayerComment") },
                { "DELETE_AVATARS_PACKS", Delete("TAvatarsPack") },
                { "DELETE_PLAYER_GROUPS", Delete("TPlayerGroup") }
            };
        }

        public TransportReply Call(string methodName, object[] parameters)
        {
            if (!table.TryGetValue(methodName, out var method))
            {
                throw new NotSupportedException("The server has no method " + methodName + ".");
            }

            lock (store)
            {
                var objects = method(parameters).Select(Copy).ToList();

                return new TransportReply(objects, objects.Count);
            }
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
        /// The filter's set values (not null, empty or default) against the same-named members of
        /// the object; a member the object lacks is not compared, a collection matches any item.
        /// </summary>
        private static bool Matches(object filter, object obj)
        {
            var type = filter.GetType();
            var values = type.GetFields(Members).Select(field => (field.Name, field.DeclaringType, Value: field.GetValue(filter)))
                .Concat(type.GetProperties(Members).Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                    .Select(property => (property.Name, property.DeclaringType, Value: property.GetValue(filter))));

            foreach (var (name, owner, value) in values)
            {
                var wanted = Keys(value);

                if (owner != typeof(BLBaseFilter) && wanted.Count > 0 && TryGet(obj, name, out var stored) && !wanted.Contains(Key(stored)))
                {
                    return false;
                }
            }

            return true;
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

        private Func<object[], IEnumerable<object>> Get(string type)
        {
            return p => Objects(type).Where(obj => Id(obj) == Key(p[0]));
        }

        /// <summary>
        /// Deletes the objects with the given id or ids and returns them marked deleted.
        /// </summary>
        private Func<object[], IEnumerable<object>> Delete(string type)
        {
            return p =>
            {
                var ids = Keys(p[0]);
                var deleted = Objects(type).Where(obj => ids.Contains(Id(obj))).ToList();

                Objects(type).RemoveAll(deleted.Contains);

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
        private IEnumerable<object> Set(object[] p)
        {
            var obj = Copy(p[0]);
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
}
