/*
 * Declares a casino balance report row that adds an expense or revenue text to PlaceholderRow. It
 * also declares two AccountingFilter types that add nothing beyond their constructors.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance
{
    public class BLAccCasinoBalance : PlaceholderRow
    {
        /// <summary>
        /// Leaves ExpenseOrRevenue null, since the property can be set only in a constructor.
        /// </summary>
        protected BLAccCasinoBalance()
        {
        }

        protected BLAccCasinoBalance(TAccCasinoBalance transport, IServer server)
            : base(transport, server)
        {
            // Copied from the transport once, and the row never changes it afterwards.
            ExpenseOrRevenue = transport.expenseOrRevenue;
        }

        [DisplayText("Expense/Revenue")]
        public string ExpenseOrRevenue { get; }
    }

    [Serializable]
    internal class BLAccCasinoBalanceFilter : AccountingFilter
    {
        public BLAccCasinoBalanceFilter()
        {
        }

        /// <summary>
        /// Hands the server to AccountingFilter.
        /// </summary>
        public BLAccCasinoBalanceFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Lets serialization rebuild a saved filter through the base class.
        /// </summary>
        protected BLAccCasinoBalanceFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    internal class ClubGameWalletAccountingReportFilter : AccountingFilter
    {
        public ClubGameWalletAccountingReportFilter()
        {
        }

        public ClubGameWalletAccountingReportFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Uses the same serialization path as the casino balance filter.
        /// </summary>
        protected ClubGameWalletAccountingReportFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
