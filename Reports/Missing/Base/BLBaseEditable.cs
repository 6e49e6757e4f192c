using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// An object edited and saved as a whole: it goes to the server as the transport object it
    /// makes, with its id.
    /// </summary>
    public abstract class BLBaseEditable<T> : BLBase, ITransportable
        where T : TBaseObject
    {
        protected BLBaseEditable(T transport, IServer server)
            : base(transport, server)
        {
        }

        public object GetTransport()
        {
            var transport = ConverToTransport();

            transport.guid = Guid.PrepareGuid();
            return transport;
        }

        protected abstract T ConverToTransport();
    }
}
