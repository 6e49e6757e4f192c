using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// Filter of a report loaded with a transport filter built from it.
    /// </summary>
    [Serializable]
    public abstract class BLReportBaseFilter : BLBaseFilter, ITransportable
    {
        protected BLReportBaseFilter()
        {
        }

        protected BLReportBaseFilter(IServer server)
            : base(server)
        {
        }

        protected BLReportBaseFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public abstract object GetTransport();

        /// <summary>
        /// Sets what every transport filter carries: the query the load continues.
        /// </summary>
        protected void InitFilter(TBaseFilter transport)
        {
            transport.queryId = QueryId;
        }
    }
}
