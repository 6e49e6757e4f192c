using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Follows a link: the key is the path of a report under the root of the objects' server, which
    /// is opened for those objects.
    /// </summary>
    public class LinksManager : ILinksManager
    {
        private readonly BLControllerBase controller;

        public LinksManager(BLControllerBase controller)
        {
            this.controller = controller;
        }

        public void Goto(IReadOnlyList<BLBase> objects, string linkKey)
        {
            var node = controller.GetRootNode(objects[0].Server)?.GetByPath(linkKey) as BLReportNode
                ?? throw new TorsatraException("No report " + linkKey + " in " + controller.ExplorerName);

            controller.OpenReport(node, objects);
        }
    }
}
