/*
 * Plain folder node in the report tree; it only sets the folder icon, which the navigator entry
 * receives when the node is placed.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public class BLFolderNode : BLNode
    {
        public BLFolderNode(string name, bool containsSeparator = false) 
            : base(name, containsSeparator)
        {
            SetNodeIcon(NodeIcon.Folder2);
        }
    }
}
