/*
 * Declares the affiliate webmaster payments row, which PlaceholderRow builds from its transport
 * object and server. Also declares an internal serializable accounting filter whose three
 * constructors each pass straight to AccountingFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.Accounting.AffiliateBalance
{
    public class BLAccAffiliatesWebmasterPayments : PlaceholderRow
    {
        protected BLAccAffiliatesWebmasterPayments(TAccAffiliatesWebmasterPayments transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLCashAccountingFilter : AccountingFilter
    {
        public BLCashAccountingFilter()
        {
        }

        public BLCashAccountingFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Deserialization calls this constructor, so it hands the stored values to the base to
        /// rebuild the filter.
        /// </summary>
        protected BLCashAccountingFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
