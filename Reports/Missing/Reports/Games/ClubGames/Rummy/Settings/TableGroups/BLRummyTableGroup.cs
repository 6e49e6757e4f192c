/*
 * Declares the rummy table group types: a row built from a transport group and a server, a filter,
 * and the actions to create, edit or view, enable and disable a group. The filter derives from the
 * plain placeholder filter, so unlike the history filters it has no date range or paging.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.Settings.TableGroups
{
    public class BLRummyTableGroup : PlaceholderRow
    {
        protected BLRummyTableGroup(TRummyTableGroup transport, IServer server)
            : base(transport, server)
        {
        }
    }

    /// <summary>
    /// Keeps the parameterless, server and serialization constructors; the last one rebuilds a
    /// stored filter.
    /// </summary>
    [Serializable]
    public class BLRummyTableGroupFilter : PlaceholderFilter
    {
        public BLRummyTableGroupFilter()
        {
        }

        public BLRummyTableGroupFilter(IServer server)
            : base(server)
        {
        }

        protected BLRummyTableGroupFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Derives from PlaceholderAction, not the row action that the edit, enable and disable actions
    /// use.
    /// </summary>
    public class CreateRummyTableGroup : PlaceholderAction
    {
        public CreateRummyTableGroup()
            : base("Create rummy table group")
        {
        }
    }

    public class EditViewRummyTableGroupAction : PlaceholderRowAction
    {
        public EditViewRummyTableGroupAction()
            : base("Edit/view rummy table group")
        {
        }
    }

    public class EnableRumyTableGroupAction : PlaceholderRowAction
    {
        public EnableRumyTableGroupAction()
            : base("Enable rummy table group")
        {
        }
    }

    public class DisableRumyTableGroupAction : PlaceholderRowAction
    {
        public DisableRumyTableGroupAction()
            : base("Disable rummy table group")
        {
        }
    }
}
