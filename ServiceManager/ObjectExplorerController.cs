using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// An explorer opened from a link for one object of a logged-in server (a player in the
    /// Player Explorer): the object is its root, its reports are loaded for that object, and the
    /// links in them open through the main explorer.
    /// </summary>
    public class ObjectExplorerController : BLControllerBase
    {
        private readonly BLControllerBase owner;

        private readonly BLGUID rootObject;

        public ObjectExplorerController(ExplorerDescriptor explorer, BLControllerBase owner, IExplorerLink link)
            : base(explorer, new TreeNavigatorViewModel(ClientSettingsConfig.Instance))
        {
            this.owner = owner;
            rootObject = link.Guid;

            var root = AddServer((ServerConnect)link.Guid.Server, link.ToString());

            BLNodeManager.LoadAndBuildNodes(this, root);
            SelectNode(root);
        }

        public override object GetRootObject()
        {
            return rootObject;
        }

        public override void OpenObject(BLBase obj, bool readOnly, ISaver saver)
        {
            new ObjectCardForm(obj, readOnly ? null : saver, this).Show();
        }

        public override void OpenExplorer(IExplorerLink link)
        {
            owner.OpenExplorer(link);
        }
    }
}
