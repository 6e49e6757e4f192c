/*
 * The view model for the tree navigator owns the root node collection and the toolbar item list,
 * whose first entry is a fixed Actions popup. It also provides commands to copy a node's path or
 * show its error. Selecting a different node raises OnClick, and SelectedNodeClick raises it again
 * for the current node. The removal methods walk node subtrees to clear each node's tool bindings
 * before the collections are emptied. ClearTree also empties the Actions popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator
{
    public class TreeNavigatorViewModel : BaseViewModel
    {
        public event Action<TreeNavigatorNode> OnClick;

        private TreeNavigatorNode selectedNode;
        private readonly ClientSettingsConfig clientSettingsConfig;

        private readonly PopUpToolItemViewModel actionsBarToolItem;

        public TreeNavigatorViewModel(ClientSettingsConfig clientSettingsConfig)
        {
            this.clientSettingsConfig = clientSettingsConfig;
            Nodes = new ObservableCollection<TreeNavigatorNode>();
            CopyCommand = new DelegateCommand<TreeNavigatorNode>(CopyNodePathToClipboard);
            ShowErrorCommand = new DelegateCommand<TreeNavigatorNode>(ShowError);
            // The Actions popup is kept in a field and added first to ToolItems. ActionToolItems
            // exposes the popup's child list directly, so edits made through it change the popup's
            // contents.
            actionsBarToolItem = new PopUpToolItemViewModel("Actions")
            {
                IconType = ReportIcon.TreeActions
            };
            ToolItems = new ObservableCollection<BaseToolItemViewModel>
            {
                actionsBarToolItem
            };
        }

        private static void ShowError(TreeNavigatorNode navigatorNode)
        {
            // Does nothing for a null node or for a node without an Error. Otherwise it shows that
            // single exception in the details form.
            if (navigatorNode?.Error == null)
            {
                return;
            }

            InternalErrorForm.ShowDetails(new Exception[] {navigatorNode.Error}, "Service Manager Error");
        }

        public string ExplorerName { get; set; }

        public ICommand CopyCommand { get; }
        public ICommand ShowErrorCommand { get; }
        public ObservableCollection<BaseToolItemViewModel> ToolItems { get; }
        public ObservableCollection<TreeNavigatorNode> Nodes { get; }

        public ICollection<BaseToolItemViewModel> ActionToolItems => actionsBarToolItem.ToolItems;

        public TreeNavigatorNode SelectedNode
        {
            get => selectedNode;
            set
            {
                // OnClick is raised only when SetPropertyValue reports a change, so reselecting
                // the same node raises nothing. Null selections are ignored in SelectedNodeClick.
                if (base.SetPropertyValue(ref selectedNode, value))
                {
                    SelectedNodeClick(selectedNode);
                }
            }
        }

        /// <summary>
        /// Lets the caller raise OnClick again for the node that is already selected.
        /// </summary>
        public void SelectedNodeClick()
        {
            SelectedNodeClick(SelectedNode);
        }

        private void SelectedNodeClick(TreeNavigatorNode treeNavigatorNode)
        {
            if (treeNavigatorNode == null)
            {
                return;
            }

            OnClick?.Invoke(treeNavigatorNode);
        }

        private void ClearActionToolItems()
        {
            ActionToolItems.Clear();
        }

        public void AddActionToolItems(ICollection<BaseToolItemViewModel> items)
        {
            // Replaces rather than appends: the popup is emptied before the new items are added in
            // the order given.
            ClearActionToolItems();

            foreach (BaseToolItemViewModel itemViewModel in items)
            {
                ActionToolItems.Add(itemViewModel);
            }
        }

        public void AddCommonToolItem(BaseToolItemViewModel toolItemViewModel)
        {
            ToolItems.Add(toolItemViewModel);
        }

        public void AddTreeNode(TreeNavigatorNode node)
        {
            Nodes.Add(node);
        }

        /// <summary>
        /// Works depth-first. A child with children is handled by the recursive call, which clears
        /// that child's grid tools after emptying it; a leaf only has its grid tools cleared. This
        /// method never calls ClearToolsInTree; that is left to the root-level callers.
        /// </summary>
        public void RemoveChildNodes(TreeNavigatorNode node)
        {
            foreach (var navigatorNode in node.Nodes)
            {
                if (navigatorNode.Nodes.Count > 0)
                {
                    RemoveChildNodes(navigatorNode);
                }
                else
                {
                    navigatorNode.ClearToolsInGrid();
                }
            }

            node.Nodes.Clear();
            node.ClearToolsInGrid();
        }

        public void RemoveRootTreeNode(TreeNavigatorNode rootNode)
        {
            // Throws TorsatraException for a node that is not in Nodes. Children are cleared
            // before the root leaves the collection, and the root's tree tools are cleared last.
            if (!Nodes.Contains(rootNode))
            {
                throw new TorsatraException("Cant find node: " + rootNode.Name);
            }

            RemoveChildNodes(rootNode);
            Nodes.Remove(rootNode);
            rootNode.ClearToolsInTree();
        }

        public void ClearTree()
        {
            ClearActionToolItems();

            // Nodes is only read inside the loop and is emptied after it, because removing from a
            // collection during foreach would throw.
            foreach (TreeNavigatorNode navigatorNode in Nodes)
            {
                RemoveChildNodes(navigatorNode);
                navigatorNode.ClearToolsInTree();
            }

            Nodes.Clear();
        }

        private void CopyNodePathToClipboard(TreeNavigatorNode treeNavigatorNode)
        {
            if (treeNavigatorNode == null)
            {
                return;
            }

            // In test mode a root node copies its server info instead of a path. This check reads
            // the ClientSettingsConfig singleton, while PrepareNodeInfo reads the config passed to
            // the constructor.
            if (treeNavigatorNode.IsRootNode && ClientSettingsConfig.Instance.IsTestMode)
            {
                treeNavigatorNode.Data.CopyServerInfoToClipboard();
                return;
            }

            string path = treeNavigatorNode.GetPathWithoutRoot(">");

            if (path.EndsWith(">"))
            {
                // TrimEnd drops every trailing '>'. For example, the path "Servers>Host1>" with
                // ExplorerName "Main" copies "SM:Main:Servers>Host1". In test mode, " (NodeInfo)"
                // is appended when NodeInfo is not empty.
                path = path.TrimEnd(">".ToCharArray());
            }

            Clipboard.SetText("SM:" + ExplorerName + ":" + path + PrepareNodeInfo(treeNavigatorNode));
        }

        private string PrepareNodeInfo(TreeNavigatorNode currentNode)
        {
            // Outside test mode, or when NodeInfo is empty, nothing is appended to the copied
            // text.
            if (!clientSettingsConfig.IsTestMode || currentNode.Data.NodeInfo.Length == 0)
            {
                return string.Empty;
            }

            return " (" + currentNode.Data.NodeInfo + ")";
        }
    }
}
