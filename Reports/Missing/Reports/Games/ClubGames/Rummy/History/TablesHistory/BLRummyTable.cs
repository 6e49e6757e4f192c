/*
 * Declares the rummy table history types: a row built from a transport table and a server, a date
 * filter with paging, and two row actions, one to view hand history and one to close the table.
 * Each action carries only its caption.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.History.TablesHistory
{
    public class BLRummyTable : PlaceholderRow
    {
        /// <summary>
        /// Protected, so only a subclass or this type itself can create the row.
        /// </summary>
        protected BLRummyTable(TRummyTable transport, IServer server)
            : base(transport, server)
        {
        }
    }

    /// <summary>
    /// The serialization constructor below lets a stored filter be rebuilt; the parameterless and
    /// server constructors create new filters.
    /// </summary>
    [Serializable]
    internal class BLRummyTableFilter : BLDateWithPagingFilter
    {
        public BLRummyTableFilter()
        {
        }

        public BLRummyTableFilter(IServer server)
            : base(server)
        {
        }

        protected BLRummyTableFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class ViewDetailedHandHistoryForRummyTableAction : PlaceholderRowAction
    {
        public ViewDetailedHandHistoryForRummyTableAction()
            : base("View detailed hand history")
        {
        }
    }

    public class CloseRummyTableAction : PlaceholderRowAction
    {
        public CloseRummyTableAction()
            : base("Close rummy table")
        {
        }
    }
}
