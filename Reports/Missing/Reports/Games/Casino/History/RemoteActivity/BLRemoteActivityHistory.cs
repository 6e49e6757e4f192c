/*
 * Declares the remote activity history row, its filter and the "Remote activity" action. The row
 * and the action take all their behaviour from their Placeholder bases; the filter adds nothing to
 * BLDateWithPagingFilter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteActivity
{
    public class BLRemoteActivityHistory : PlaceholderRow
    {
        protected BLRemoteActivityHistory(TRemoteActivityHistory transport, IServer server)
            : base(transport, server)
        {
        }
    }

    /// <summary>
    /// Serializable, with the three constructors the base expects: empty, server-bound, and the
    /// deserialization one.
    /// </summary>
    [Serializable]
    internal class BLRemoteActivityHistoryFilter : BLDateWithPagingFilter
    {
        public BLRemoteActivityHistoryFilter()
        {
        }

        public BLRemoteActivityHistoryFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Hands deserialization to the base's serialization constructor, as a [Serializable]
        /// subclass of it must.
        /// </summary>
        protected BLRemoteActivityHistoryFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class RemoteActivityAction : PlaceholderAction
    {
        public RemoteActivityAction()
            : base("Remote activity")
        {
        }
    }
}
