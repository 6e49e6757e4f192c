using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList
{
    public class RemoteGamesReport : PlaceholderRow
    {
        protected RemoteGamesReport(TRemoteGame transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    public class RemoteGamesFilter : PlaceholderFilter
    {
        public RemoteGamesFilter()
        {
        }

        public RemoteGamesFilter(IServer server)
            : base(server)
        {
        }

        protected RemoteGamesFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class CreateExternalGameTreeAction : PlaceholderAction
    {
        public CreateExternalGameTreeAction()
            : base("Create external game")
        {
        }
    }

    public class EditGameAction : PlaceholderRowAction
    {
        public EditGameAction()
            : base("Edit remote game")
        {
        }
    }

    public class EnableDisableRemoteGameAction : PlaceholderRowAction
    {
        public EnableDisableRemoteGameAction()
            : base("Enable/disable remote game")
        {
        }
    }

    public class DeleteExternalGameAction : PlaceholderRowAction
    {
        public DeleteExternalGameAction()
            : base("Delete external game")
        {
        }
    }
}
