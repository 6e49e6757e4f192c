/*
 * Serializes filters by reflection. GetObjectData writes the version and then each stored field,
 * keyed by its declaring class and its name. The serialization constructor reads the same keys
 * back, so derived filters round-trip without code of their own. SerializeFilter and
 * DeserializeFilter wrap BinaryFormatter, and the server travels in the StreamingContext rather
 * than in the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Base of the report filters. A filter is saved with every field of its class hierarchy
    /// (except [NonSerialized] ones) and its ClassVersion; one saved under another version comes
    /// back empty with IsInvalidVersion set. The server is not saved: the deserializing caller
    /// passes it back.
    /// </summary>
    [Serializable]
    public abstract class BLBaseFilter : ISerializable
    {
        /// <summary>
        /// Key of the version entry; it cannot clash with a field key, because every field key
        /// contains a dot.
        /// </summary>
        private const string VersionKey = "ClassVersion";

        [NonSerialized]
        private IServer server;

        [NonSerialized]
        private string queryId;

        [NonSerialized]
        private bool isChanged;

        [NonSerialized]
        private bool isInvalidVersion;

        private string name;

        protected BLBaseFilter()
        {
        }

        protected BLBaseFilter(IServer server)
        {
            this.server = server;
        }

        protected BLBaseFilter(SerializationInfo info, StreamingContext context)
        {
            // Context holds the server only when DeserializeFilter built the formatter; otherwise
            // the cast gives null and Server stays null.
            server = context.Context as IServer;
            // Both sides come from GetClassVersion; for example, a filter saved under "2" and read
            // by a class now marked "3" is flagged invalid.
            isInvalidVersion = info.GetString(VersionKey) != GetClassVersion(GetType());

            if (isInvalidVersion)
            {
                // Every stored field keeps its default, so Name is null and derived constructors
                // find their fields unset.
                return;
            }

            foreach (var field in GetStoredFields())
            {
                // GetValue throws when older data lacks a field's key.
                field.SetValue(this, info.GetValue(GetKey(field), field.FieldType));
            }
        }

        public IServer Server
        {
            get { return server; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsInvalidVersion
        {
            get { return isInvalidVersion; }
        }

        public bool IsChanged
        {
            get { return isChanged; }
        }

        /// <summary>
        /// Id of the server-side query the next load continues; null starts a new one.
        /// </summary>
        public string QueryId
        {
            get { return queryId; }
        }

        /// <summary>
        /// By default every filter can be applied; subclasses override to refuse.
        /// </summary>
        public virtual bool IsAppliable()
        {
            return true;
        }

        public void SetQuery(string queryId)
        {
            this.queryId = queryId;
        }

        public void SetChanged(bool isChanged)
        {
            this.isChanged = isChanged;
        }

        /// <summary>
        /// Names of the properties in display order.
        /// </summary>
        public virtual string[] GetOrderProperties()
        {
            // An empty array means no display order is given.
            return new string[0];
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The version is written with the same lookup that the serialization constructor
            // compares against.
            info.AddValue(VersionKey, GetClassVersion(GetType()));

            foreach (var field in GetStoredFields())
            {
                // The declaring class in the key keeps same-named fields of a base and a subclass
                // apart, e.g. "BLBaseFilter.name".
                info.AddValue(GetKey(field), field.GetValue(this), field.FieldType);
            }
        }

        public static MemoryStream SerializeFilter(BLBaseFilter filter)
        {
            var stream = new MemoryStream();

            new BinaryFormatter().Serialize(stream, filter);

            // Rewound so the caller reads the filter from its start.
            stream.Position = 0;

            return stream;
        }

        public static BLBaseFilter DeserializeFilter(MemoryStream stream, IServer server)
        {
            // A stream that was just written sits at its end, so it is rewound before reading.
            stream.Position = 0;

            // The server is passed as the context's Context, which the serialization constructor
            // casts back.
            var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, server));

            return (BLBaseFilter)formatter.Deserialize(stream);
        }

        private static string GetClassVersion(Type type)
        {
            var attribute = (ClassVersionAttribute)Attribute.GetCustomAttribute(type, typeof(ClassVersionAttribute));

            // Null when the type has no ClassVersionAttribute.
            return attribute?.Version;
        }

        private static string GetKey(FieldInfo field)
        {
            return field.DeclaringType.Name + "." + field.Name;
        }

        private IEnumerable<FieldInfo> GetStoredFields()
        {
            // Walks from the runtime type up to object. DeclaredOnly yields each field once at its
            // own level and reaches private fields of base classes.
            for (var type = GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Drops [NonSerialized] fields such as server, queryId, isChanged and
                    // isInvalidVersion; name is saved.
                    if (!field.IsNotSerialized)
                    {
                        yield return field;
                    }
                }
            }
        }
    }
}
