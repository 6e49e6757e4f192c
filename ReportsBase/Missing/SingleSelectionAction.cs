/*
 * Runs an action on the controller's first selected object through a chain of overridable Execute
 * steps, so subclasses can hook in with or without the controller.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Action on the first selected object, enabled when there is one and CheckState accepts it.
    /// </summary>
    public abstract class SingleSelectionAction : ActionBase
    {
        public override ActionState CheckActionState(ActionArgs args)
        {
            var selectedObject = args.Controller.FirstSelectedObject;

            // CheckState runs only when an object is selected, so overrides never receive null.
            return selectedObject != null && CheckState(selectedObject) ? ActionState.Normal : ActionState.Disabled;
        }

        protected virtual bool CheckState(BLBase selectedObject)
        {
            return true;
        }

        protected override void Execute(ActionArgs args)
        {
            Execute(args.Controller.FirstSelectedObject, args.Controller);
        }

        /// <summary>
        /// Subclasses that need the controller override this overload. By default it drops the
        /// controller and calls the one-argument overload, which does nothing unless overridden.
        /// </summary>
        protected virtual void Execute(BLBase selectedObject, IController controller)
        {
            Execute(selectedObject);
        }

        protected virtual void Execute(BLBase selectedObject)
        {
        }
    }
}
