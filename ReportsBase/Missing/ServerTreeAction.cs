using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Action on the server of the current node, enabled while an operator is logged in to it.
    /// </summary>
    public abstract class ServerTreeAction : ActionBase
    {
        public override ActionState CheckActionState(ActionArgs args)
        {
            return args.Controller.CurrentServer?.IsAuthorized == true ? ActionState.Normal : ActionState.Disabled;
        }

        protected override void Execute(ActionArgs args)
        {
            Execute(args.Controller);
        }

        protected virtual void Execute(IController controller)
        {
            Execute(controller.CurrentServer);
        }

        protected abstract void Execute(IServer server);
    }
}
