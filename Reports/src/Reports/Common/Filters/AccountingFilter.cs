/*
 * Base for report filters whose period is a CoarsenedDateTimeRange. The server and deserialization
 * constructors set the range's Config to that server's accounting coarsening config from
 * SessionDataCache. The parameterless constructor does not set it. ReportPeriodWithTime exposes
 * the base ReportPeriodRange with a display name and category.
 */
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters
{
    abstract class AccountingFilter : BLBaseRepPeriodFilter<CoarsenedDateTimeRange>
    {
        protected AccountingFilter() : base()
        {
        }

        protected AccountingFilter(IServer server) : base(server)
        {
            ReportPeriodRange.Config = SessionDataCache.Instance[server].AccCoarseningConfig;
        }

        protected AccountingFilter(SerializationInfo si, StreamingContext ctx) : base(si, ctx)
        {
            // This runs after base(si, ctx), so it uses the range and Server as that constructor
            // left them.
            ReportPeriodRange.Config = SessionDataCache.Instance[Server].AccCoarseningConfig;
        }

        protected override CoarsenedDateTimeRange CreateRange()
        {
            // Wraps the default BLDateTimeRange; Config is assigned later by the server
            // constructors.
            return new CoarsenedDateTimeRange(BLDateTimeRange.CreateDefaultRange());
        }

        [DisplayText("Reporting period")]
        [FilterCategory]
        [DescriptionText("Global reporting period")]
        public virtual CoarsenedDateTimeRange ReportPeriodWithTime
        {
            get => ReportPeriodRange;
            set => ReportPeriodRange = value;
        }
    }
}
