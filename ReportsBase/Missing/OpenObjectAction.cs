using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Opens the card of the selected object, read-only.
    /// </summary>
    public class OpenObjectAction : SingleSelectionAction
    {
        public override string GetCaption()
        {
            return "Open";
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            controller.OpenObject(selectedObject, true);
        }
    }
}
