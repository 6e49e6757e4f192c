using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteSystem
{
    public class RemoteSystemReport : PlaceholderRow
    {
        protected RemoteSystemReport(TRemoteSystem transport, IServer server)
            : base(transport, server)
        {
        }
    }

    public class EditRemoteSystemAction : PlaceholderRowAction
    {
        public EditRemoteSystemAction()
            : base("Edit remote system")
        {
        }
    }

    public class CreateExternalGameAction : PlaceholderRowAction
    {
        public CreateExternalGameAction()
            : base("Create external game")
        {
        }
    }
}
