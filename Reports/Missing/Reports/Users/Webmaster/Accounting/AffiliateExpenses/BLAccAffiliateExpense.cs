/*
 * Declares the affiliate expense row, which PlaceholderRow builds from its transport object and
 * server. Also declares an internal serializable webmaster accounting filter whose constructors
 * each forward to AccountingFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.Accounting.AffiliateExpenses
{
    public class BLAccAffiliateExpense : PlaceholderRow
    {
        protected BLAccAffiliateExpense(TAccAffiliateExpense transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLWebmasterAccFilter : AccountingFilter
    {
        public BLWebmasterAccFilter()
        {
        }

        public BLWebmasterAccFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Deserialization calls this constructor, which passes the stored values on to the base.
        /// </summary>
        protected BLWebmasterAccFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
