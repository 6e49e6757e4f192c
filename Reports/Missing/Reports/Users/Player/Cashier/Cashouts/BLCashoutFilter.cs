/*
 * Filter of the cash-outs report, serialized with the paging and version attributes. The period is
 * stored in the base class and shown here under its own display name, while the wallets, cash-out
 * id and status are plain fields. GetOrderProperties fixes the order these four show in, and
 * CreateRange gives the base its default period.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters.Initiator;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Cashouts
{
    /// <summary>
    /// Filter of the cash-outs: period, wallets, cash-out id and status; the initiators are kept
    /// for the filters that show them.
    /// </summary>
    [Serializable]
    [Paging]
    [ClassVersion("1.0")]
    internal class BLCashoutFilter : BLBaseRepPeriodFilter<BLDateTimeRange>
    {
        /// <summary>
        /// None of this class's properties expose it; only subclasses reach it.
        /// </summary>
        protected InitiatorFilters initiatorFilters = new InitiatorFilters();

        /// <summary>
        /// Starts as an empty array rather than null, though the setter accepts null.
        /// </summary>
        private BLBaseGUID[] wallets = new BLBaseGUID[0];

        private string cashoutId;

        private BLBaseGUID status;

        protected BLCashoutFilter()
        {
        }

        protected BLCashoutFilter(IServer server)
            : base(server)
        {
        }

        protected BLCashoutFilter(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

        [FilterCategory]
        [DisplayText("Reporting period")]
        public BLDateTimeRange ReportPeriodWithTime
        {
            // Reads and writes the base ReportPeriodRange, so this property and the base period
            // are one value.
            get => ReportPeriodRange;
            set => ReportPeriodRange = value;
        }

        [FilterCategory]
        [DisplayText("Wallets")]
        public BLBaseGUID[] Wallets
        {
            get => wallets;
            set => wallets = value;
        }

        [FilterCategory]
        [DisplayText("Cash-out ID")]
        public string CashoutId
        {
            get => cashoutId;
            set => cashoutId = value;
        }

        [FilterCategory]
        [DisplayText("Status")]
        public BLBaseGUID Status
        {
            get => status;
            set => status = value;
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(ReportPeriodWithTime), nameof(Wallets), nameof(CashoutId), nameof(Status) };
        }

        /// <summary>
        /// Overrides the base's range factory with the default that
        /// BLDateTimeRange.CreateDefaultRange builds.
        /// </summary>
        protected override BLDateTimeRange CreateRange()
        {
            return BLDateTimeRange.CreateDefaultRange();
        }
    }
}
