/*
 * Declares the remote activity summary row and its report filter, both adding nothing to their
 * PlaceholderRow and PlaceholderFilter bases.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteActivitySummary
{
    public class BLRemoteActivitySummary : PlaceholderRow
    {
        protected BLRemoteActivitySummary(TRemoteActivitySummary transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    public class BLRemoteActivitySummaryReportFilter : PlaceholderFilter
    {
        public BLRemoteActivitySummaryReportFilter()
        {
        }

        public BLRemoteActivitySummaryReportFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Hands deserialization to the base's serialization constructor, so a saved filter can be
        /// restored.
        /// </summary>
        protected BLRemoteActivitySummaryReportFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
