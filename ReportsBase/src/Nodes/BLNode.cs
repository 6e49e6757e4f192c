/*
 * Base tree node that pairs a business-level node with the navigator TreeNavigatorNode created by
 * AddNodeInNavigator, linked back through its Data. Lookups by path, child name or parent type
 * walk the navigator tree and map its entries back to BLNode objects. Until a node is placed, or
 * after RemoveTreeNode clears the link, these lookups return null.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public class BLNode : INodeInfo
    {
        /// <summary>
        /// Kept so that an icon chosen before placement is passed to the navigator node when it is
        /// created.
        /// </summary>
        private NodeIcon nodeIcon = NodeIcon.None;

        private readonly bool containsSeparator;

        protected BLNode(string name, bool containsSeparator)
        {
            Name = name;
            this.containsSeparator = containsSeparator;
        }

        public string Name { get; }
        
        public TreeNavigatorNode TreeNode { get; private set; }

        /// <summary>
        /// The default key is the instance hash code, so each node counts as distinct unless a
        /// subclass overrides the key.
        /// </summary>
        public virtual object Key => GetHashCode();
            
        public void SetNodeIcon(NodeIcon value)
        {
            nodeIcon = value;

            if (TreeNode != null)
            {
                TreeNode.NodeIcon = nodeIcon;
            }
        }

        /// <summary>
        /// The parent must already be placed, since its TreeNode receives the new child; a null
        /// parent makes a detached top-level entry.
        /// </summary>
        public void AddNodeInNavigator(BLNode parent)
        {
            if (parent != null)
            {
                TreeNode = new TreeNavigatorNode(Name, containsSeparator, parent.TreeNode, nodeIcon);
                parent.TreeNode.Nodes.Add(TreeNode);
            }
            else
            {
                TreeNode = new TreeNavigatorNode(Name, containsSeparator, null, nodeIcon);
            }

            TreeNode.Data = this;
        }

        public BLNode GetByPath(string path)
        {
            if (TreeNode == null)
            {
                return null;
            }

            // An empty path or a lone backslash means this node itself.
            if (string.IsNullOrEmpty(path) || path == @"\")
            {
                return this;
            }

            // Empty segments are skipped, so leading, trailing or doubled backslashes are
            // harmless; e.g. \A\B goes to child A, then to A's child B, and any missing segment
            // yields null.
            var names = path.Split('\\');
            var node = this;

            foreach (string name in names)
            {
                if (name != string.Empty)
                {
                    node = node.FindChildByName(name);
                    if (node == null)
                    {
                        return null;
                    }
                }
            }

            return node;
        }

        public BLNode FindChildByName(string title)
        {
            // Names are compared with case-sensitive ordinal equality; the first match's BLNode is
            // returned, or null when nothing matches or the match holds no BLNode.
            return TreeNode?.Nodes
                .Where(childNode => childNode.Name.Equals(title))
                .Select(childNode => childNode.Data as BLNode)
                .FirstOrDefault();
        }

        public BLNode FindParentByType(System.Type classType)
        {
            if (TreeNode == null)
            {
                return null;
            }

            var node = this;

            // Compares exact runtime types, so a subclass instance does not match; returns this
            // node when it already matches, and null when the chain of placed parents ends.
            while (classType != node.GetType())
            {
                node = node.GetParentNode();

                if (node == null)
                {
                    break;
                }
            }

            return node;
        }

        private BLNode GetParentNode()
        {
            if (TreeNode.ParentNode?.Data is BLNode node
                && node.TreeNode != null)
            {
                return node;
            }

            return null;
        }

        public virtual void RemoveTreeNode()
        {
            TreeNode = null;
        }

        public virtual string NodeInfo => string.Empty;

        public virtual void CopyServerInfoToClipboard() { }
    }
}
