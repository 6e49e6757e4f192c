/*
 * Declares the requested report row type, built from a TRequestedReport transport and a server,
 * and its serializable filter. Both only forward their constructor arguments to PlaceholderRow and
 * PlaceholderFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.Report
{
    public class BLRequestedReport : PlaceholderRow
    {
        protected BLRequestedReport(TRequestedReport transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    public class BLRequestedReportsFilter : PlaceholderFilter
    {
        public BLRequestedReportsFilter()
        {
        }

        public BLRequestedReportsFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The deserialization constructor, which the runtime serializer calls to rebuild the
        /// filter.
        /// </summary>
        protected BLRequestedReportsFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
