using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Base of the transport objects that become BLBase rows. The object status has its own name
    /// because many transport classes carry a dictionary "status" of their own.
    /// </summary>
    public class TBaseObject
    {
        public TGuid guid;

        public ObjectStatus objectStatus;
    }
}
