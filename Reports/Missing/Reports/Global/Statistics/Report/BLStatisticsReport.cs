/*
 * Declares the statistics report row type, built from a TPlayerStatistics transport and a server,
 * and its serializable filter. Both only forward their constructor arguments to PlaceholderRow and
 * PlaceholderFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.Report
{
    public class BLStatisticsReport : PlaceholderRow
    {
        protected BLStatisticsReport(TPlayerStatistics transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    public class BLStatisticsReportFilter : PlaceholderFilter
    {
        public BLStatisticsReportFilter()
        {
        }

        public BLStatisticsReportFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The deserialization constructor, which the runtime serializer calls to rebuild the
        /// filter.
        /// </summary>
        protected BLStatisticsReportFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
