/*
 * Report node for a saved preset, shown with the filter icon under the report node passed as
 * target; removing it from the tree also removes it from that node's Presets.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public class BLPresetReportNode : BLReportNode
    {
        private readonly BLReportNode target;
        
        public BLPresetReportNode(NodeParams nodeParams, BLReportNode target) : base(nodeParams)
        {
            this.target = target;
            
            SetNodeIcon(NodeIcon.Filter);
        }

        public override void RemoveTreeNode()
        {
            base.RemoveTreeNode();
            
            target.Presets.Remove(ReportType);
        }
    }
}
