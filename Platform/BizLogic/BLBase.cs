using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Business object of one server, identified by its Guid.
    /// </summary>
    public abstract class BLBase
    {
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        protected BLBase()
        {
        }

        /// <summary>
        /// A new object, not yet stored on the server: its id is empty.
        /// </summary>
        protected BLBase(IServer server)
        {
            Server = server;
            Guid = new BLGUID(BLBaseGUID.EmptyGuid, server);
            StatusState = ObjectStatus.New;
        }

        protected BLBase(TBaseObject transport, IServer server)
        {
            Server = server;
            Guid = new BLGUID(new BLBaseGUID(transport.guid?.id ?? string.Empty), server);
            StatusState = transport.objectStatus;
        }

        [Browsable(false)]
        public BLGUID Guid { get; protected set; }

        [Browsable(false)]
        public IServer Server { get; protected set; }

        [Browsable(false)]
        public ObjectStatus StatusState { get; set; }

        /// <summary>
        /// Sets each named property (through its setter, or the backing field of a get-only one);
        /// names this class does not have are skipped.
        /// </summary>
        public virtual void UpdateProperties(IReadOnlyDictionary<string, object> data)
        {
            foreach (var pair in data)
            {
                var property = GetType().GetProperty(pair.Key, InstanceMembers);

                if (property == null)
                {
                    continue;
                }

                if (property.CanWrite)
                {
                    property.SetValue(this, pair.Value);
                }
                else
                {
                    property.DeclaringType.GetField("<" + pair.Key + ">k__BackingField", InstanceMembers)?.SetValue(this, pair.Value);
                }
            }
        }
    }
}
