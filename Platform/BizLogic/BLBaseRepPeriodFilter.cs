using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Filter of a report over a period; each filter makes its own range, and one restored under
    /// another class version starts with a new range. It reaches the server as the period.
    /// </summary>
    [Serializable]
    public abstract class BLBaseRepPeriodFilter<TRange> : BLBaseFilter, ITransportable where TRange : BLDateTimeRange
    {
        private TRange reportPeriodRange;

        protected BLBaseRepPeriodFilter()
        {
            reportPeriodRange = CreateRange();
        }

        protected BLBaseRepPeriodFilter(IServer server)
            : base(server)
        {
            reportPeriodRange = CreateRange();
        }

        protected BLBaseRepPeriodFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            reportPeriodRange ??= CreateRange();
        }

        public TRange ReportPeriodRange
        {
            get { return reportPeriodRange; }
            set { reportPeriodRange = value; }
        }

        public object GetTransport()
        {
            return new TReportPeriodFilter { queryId = QueryId, from = reportPeriodRange.From, to = reportPeriodRange.To };
        }

        protected abstract TRange CreateRange();
    }
}
