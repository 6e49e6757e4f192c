/*
 * Chooses a cell template for tree navigator nodes. A node marked ContainsSeparator gets
 * NodeWithSeparatorTemplate when its separator should show; in every other case the selector
 * returns null. Plain nodes with the flag always get the separator. Folders get it only when the
 * sibling just above them exists and is collapsed, which FindPrevNode finds in the TreeListNode
 * structure.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator
{
    public class TreeNavigatorNodeTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is GridCellData gridCellData)) return null;
            return GetNodeTemplate(gridCellData);
        }

        private DataTemplate GetNodeTemplate(GridCellData gridCellData)
        {
            if (!(gridCellData.Row is TreeNavigatorNode navigatorNode))
                return null;

            if (!navigatorNode.ContainsSeparator)
                return null;

            switch (navigatorNode.NodeIcon)
            {
                case NodeIcon.Node:
                    return NodeWithSeparatorTemplate;
                case NodeIcon.Folder:
                    // For example, a folder at index 2 under its parent shows the separator if the
                    // node at index 1 is collapsed, and does not if that node is expanded.
                    return GetFolderNodeTemplate(gridCellData);
                default:
                    return null;
            }
        }

        private DataTemplate GetFolderNodeTemplate(GridCellData gridCellData)
        {
            if (!(gridCellData.RowData is TreeListRowData treeListRowData))
                return null;
            var currentNode = treeListRowData.Node;
            var previousNode = FindPrevNode(currentNode);
            if (previousNode == null)
            {
                return null;
            }

            if (previousNode.IsExpanded)
            {
                return null;
            }

            return NodeWithSeparatorTemplate;
        }

        /// <summary>
        /// Returns the sibling immediately before the node. It returns null for a first child or
        /// for a node whose ParentNode is null, and such folders never get the separator.
        /// </summary>
        private static TreeListNode FindPrevNode(TreeListNode node)
        {
            var parentNode = node.ParentNode;
            if (parentNode == null)
                return null;
            var indexOfThisNode = parentNode.Nodes.IndexOf(node);
            if (indexOfThisNode <= 0)
                return null;
            return parentNode.Nodes[indexOfThisNode - 1];
        }

        public DataTemplate NodeWithSeparatorTemplate { get; set; }
    }
}
