using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Changes the current server's name and address in the list and the tree; a logged-in server
    /// is logged out.
    /// </summary>
    public class EditServerAction : ActionBase
    {
        public override string GetCaption() => "Edit server...";

        public override ActionState CheckActionState(ActionArgs args)
        {
            return args.Controller.CurrentServer != null ? ActionState.Normal : ActionState.Disabled;
        }

        protected override void Execute(ActionArgs args)
        {
            var controller = (BLControllerBase)args.Controller;
            var current = controller.CurrentServer;
            var server = InputForm.Ask("Edit server", "Name", current.ServerName, "Address", current.Url);

            if (server != null)
            {
                controller.SelectNode(controller.GetRootNode(((IServerList)controller).ChangeServer(current, server[0], server[1])));
            }
        }
    }
}
