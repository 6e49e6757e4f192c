/*
 * Declares the rummy hand history types: a row built from a transport hand and a server, a date
 * filter with paging, and the action that views a hand in detail. None of them add anything to
 * their bases. The filter keeps the three constructors a serializable filter needs.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.History.HandsHistory
{
    public class BLRummyHand : PlaceholderRow
    {
        /// <summary>
        /// Protected, so only a subclass or this type itself can create the row.
        /// </summary>
        protected BLRummyHand(TRummyHand transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLRummyHandFilter : BLDateWithPagingFilter
    {
        public BLRummyHandFilter()
        {
        }

        public BLRummyHandFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Restores a filter from serialized data; without it, saved filters cannot be
        /// deserialized.
        /// </summary>
        protected BLRummyHandFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class ViewDetailedHandHistoryForRummyAction : PlaceholderRowAction
    {
        public ViewDetailedHandHistoryForRummyAction()
            : base("View detailed hand history")
        {
        }
    }
}
