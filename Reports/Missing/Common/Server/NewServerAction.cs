using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Asks a name and address and adds the server to the list and the tree.
    /// </summary>
    public class NewServerAction : ActionBase
    {
        public override string GetCaption() => "New server...";

        public override ActionState CheckActionState(ActionArgs args) => ActionState.Normal;

        protected override void Execute(ActionArgs args)
        {
            var server = InputForm.Ask("New server", "Name", string.Empty, "Address", string.Empty);

            if (server != null)
            {
                var controller = (BLControllerBase)args.Controller;

                controller.SelectNode(controller.GetRootNode(((IServerList)controller).AddServer(server[0], server[1])));
            }
        }
    }
}
