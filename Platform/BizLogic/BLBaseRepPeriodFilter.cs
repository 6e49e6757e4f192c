using System;
using System.Runtime.Serialization;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Filter of a report over a period; each filter makes its own range, and one restored under
    /// another class version starts with a new range.
    /// </summary>
    [Serializable]
    public abstract class BLBaseRepPeriodFilter<TRange> : BLBaseFilter where TRange : BLDateTimeRange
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

        protected abstract TRange CreateRange();
    }
}
