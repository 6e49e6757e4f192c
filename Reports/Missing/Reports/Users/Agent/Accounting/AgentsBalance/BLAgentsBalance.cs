/*
 * Row and filter types for the agents balance report. BLAgentsBalance wraps a TAgentsBalance
 * through PlaceholderRow. The filter adds nothing to AccountingFilter except its constructors.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.Accounting.AgentsBalance
{
    public class BLAgentsBalance : PlaceholderRow
    {
        protected BLAgentsBalance(TAgentsBalance transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLCashAccountingWithFaceFilter : AccountingFilter
    {
        public BLCashAccountingWithFaceFilter()
        {
        }

        public BLCashAccountingWithFaceFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Deserialization constructor that forwards to the base one. Custom serialization restores
        /// the object through this signature, so a [Serializable] subclass needs it too.
        /// </summary>
        protected BLCashAccountingWithFaceFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
