/*
 * Two report types for the players' balance: a row built from the TAccPlayerBalance transport that
 * adds nothing to PlaceholderRow, and a serializable filter whose fields all come from
 * AccountingFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Accounting.PlayersBalance
{
    public class BLAccPlayerBalance : PlaceholderRow
    {
        protected BLAccPlayerBalance(TAccPlayerBalance transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLPlayersBalanceWithFaceFilter : AccountingFilter
    {
        public BLPlayersBalanceWithFaceFilter()
        {
        }

        public BLPlayersBalanceWithFaceFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The constructor that ISerializable deserialization calls; it passes everything to
        /// AccountingFilter, as this type has no fields of its own.
        /// </summary>
        protected BLPlayersBalanceWithFaceFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
