using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// Opens the selected object editable in the controller's card; the card saves it through
    /// SaveMethodId, and the server's answer comes back as ObjectType.
    /// </summary>
    public abstract class SaveOpenedObjectSingleAction : SingleSelectionAction, ISaver
    {
        private BLControllerBase controller;

        protected abstract MethodId SaveMethodId { get; }

        protected abstract Type ObjectType { get; }

        public Task<AsyncCallEventArgs> Save(BLBase obj)
        {
            return SimplifiedServiceCall.AsyncCallTask(SaveMethodId, obj.Server, new object[] { obj }, ObjectType);
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            this.controller = (BLControllerBase)controller;
            base.Execute(selectedObject, controller);
        }

        protected override void Execute(BLBase selectedObject)
        {
            controller.OpenObject(selectedObject, false, this);
        }
    }
}
