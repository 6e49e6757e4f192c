using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Node of the navigation tree; Data is the model object behind it. The tool items built for
    /// the node are kept so that they can be released when the node goes away.
    /// </summary>
    public class TreeNavigatorNode : BaseViewModel
    {
        private NodeIcon nodeIcon;

        private Exception error;

        public TreeNavigatorNode(string name, bool containsSeparator, TreeNavigatorNode parent, NodeIcon icon)
        {
            Name = name;
            ContainsSeparator = containsSeparator;
            ParentNode = parent;
            nodeIcon = icon;
            Nodes = new ObservableCollection<TreeNavigatorNode>();
        }

        public string Name { get; }

        public bool ContainsSeparator { get; }

        public TreeNavigatorNode ParentNode { get; }

        public bool IsRootNode => ParentNode == null;

        public ObservableCollection<TreeNavigatorNode> Nodes { get; }

        public INodeInfo Data { get; set; }

        public NodeIcon NodeIcon
        {
            get { return nodeIcon; }
            set { SetPropertyValue(ref nodeIcon, value); }
        }

        public Exception Error
        {
            get { return error; }
            set { SetPropertyValue(ref error, value); }
        }

        public List<BaseToolItemViewModel> ToolsInGrid { get; } = new List<BaseToolItemViewModel>();

        public List<BaseToolItemViewModel> ToolsInTree { get; } = new List<BaseToolItemViewModel>();

        /// <summary>
        /// Names from below the root down to this node, each followed by the separator.
        /// </summary>
        public string GetPathWithoutRoot(string separator)
        {
            return IsRootNode ? string.Empty : ParentNode.GetPathWithoutRoot(separator) + Name + separator;
        }

        public void ClearToolsInGrid()
        {
            ClearTools(ToolsInGrid);
        }

        public void ClearToolsInTree()
        {
            ClearTools(ToolsInTree);
        }

        private static void ClearTools(List<BaseToolItemViewModel> tools)
        {
            foreach (BaseToolItemViewModel tool in tools)
            {
                tool.Clear();
            }

            tools.Clear();
        }
    }
}
