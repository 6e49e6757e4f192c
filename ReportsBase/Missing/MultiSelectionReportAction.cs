using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Action on all selected objects, run on the server of the first; enabled when something is
    /// selected and CheckState accepts the selection.
    /// </summary>
    public abstract class MultiSelectionReportAction : ActionBase
    {
        public override ActionState CheckActionState(ActionArgs args)
        {
            var selectedObjects = args.Controller.SelectedObjects.ToList();

            return selectedObjects.Count > 0 && CheckState(selectedObjects) ? ActionState.Normal : ActionState.Disabled;
        }

        protected virtual bool CheckState(IList<BLBase> selectedObjects)
        {
            return true;
        }

        protected override void Execute(ActionArgs args)
        {
            var selectedObjects = args.Controller.SelectedObjects.ToList();

            Execute(selectedObjects, selectedObjects[0].Server);
        }

        protected abstract void Execute(IList<BLBase> selectedObjects, IServer server);
    }
}
