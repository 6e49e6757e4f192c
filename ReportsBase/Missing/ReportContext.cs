using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// One report node as opened in a controller; the selection is the controller's while the
    /// node is current.
    /// </summary>
    public class ReportContext : IReportContext
    {
        private readonly BLControllerBase controller;

        private readonly BLReportNode node;

        public ReportContext(BLControllerBase controller, BLReportNode node)
        {
            this.controller = controller;
            this.node = node;
        }

        public BLBaseFilter CurrentFilter => node.Filter;

        public bool IsOpenCardAllowed => !node.List.IsShowAsCard;

        public IReadOnlyList<BLBase> SelectedObjects => controller.CurrentNode == node ? controller.SelectedObjects : new BLBase[0];

        public BLBase SelectedObject => SelectedObjects.FirstOrDefault();

        /// <summary>
        /// Loads the list again, continuing its server-side query.
        /// </summary>
        public void Reload()
        {
            controller.LoadReport(node, node.List.ContextIdObjects.ToList());
        }

        /// <summary>
        /// Loads the list again with a new query.
        /// </summary>
        public void ReloadReport()
        {
            node.List.Reset();
            Reload();
        }

        /// <summary>
        /// Shows the list as it is now.
        /// </summary>
        public void ApplyData()
        {
            controller.ShowReport(node.List);
        }

        public IReadOnlyList<BLBase> GetObjectsFromView()
        {
            return node.List.ToList();
        }
    }
}
