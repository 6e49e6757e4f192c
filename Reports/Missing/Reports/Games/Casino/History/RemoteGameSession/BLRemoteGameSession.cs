/*
 * Declares the remote game session row, its date-and-paging filter, and two row actions: closing a
 * remote game session and viewing its history. Each action only passes its caption to
 * PlaceholderRowAction, and the row and filter add nothing to their bases.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGameSession
{
    public class BLRemoteGameSession : PlaceholderRow
    {
        protected BLRemoteGameSession(TRemoteGameSession transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    internal class BLRemoteGameSessionFilter : BLDateWithPagingFilter
    {
        public BLRemoteGameSessionFilter()
        {
        }

        public BLRemoteGameSessionFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Hands deserialization to the base's serialization constructor, so a saved filter can be
        /// restored.
        /// </summary>
        protected BLRemoteGameSessionFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Works on a selected row (PlaceholderRowAction) rather than on the tree, unlike
    /// PlaceholderAction.
    /// </summary>
    public class CloseRemoteGameSessionAction : PlaceholderRowAction
    {
        public CloseRemoteGameSessionAction()
            : base("Close remote game session")
        {
        }
    }

    public class ViewRemoteGameSessionHistoryAction : PlaceholderRowAction
    {
        public ViewRemoteGameSessionHistoryAction()
            : base("View remote game session history")
        {
        }
    }
}
