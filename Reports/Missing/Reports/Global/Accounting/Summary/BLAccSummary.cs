/*
 * Declares an accounting summary row that passes its transport and server straight to
 * PlaceholderRow. It also declares an accounting filter with the three AccountingFilter
 * constructors.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.Summary
{
    public class BLAccSummary : PlaceholderRow
    {
        /// <summary>
        /// The row adds no fields of its own.
        /// </summary>
        protected BLAccSummary(TAccSummary transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLAccountingFilter : AccountingFilter
    {
        public BLAccountingFilter()
        {
        }

        public BLAccountingFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Rebuilds the filter from serialized data through the base constructor.
        /// </summary>
        protected BLAccountingFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
