/*
 * Top report node for an explorer, built from the explorer descriptor's root report with a list
 * supplied by the caller and shown with the folder icon. Its context menu combines the
 * descriptor's fixed top and bottom action groups, passed through unfiltered, with its action
 * tree, which GetActions filters by permissions.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public class BLRootReportNode : BLReportNode
    {
        private readonly ExplorerDescriptor explorerDescriptor;

        public BLRootReportNode(ExplorerDescriptor explorerDescriptor, IServer server, string name, BLViewListBase list) 
            : base(new NodeParams(explorerDescriptor.Name, explorerDescriptor.RootReport, server, name), list)
        {
            this.explorerDescriptor = explorerDescriptor;

            SetNodeIcon(NodeIcon.Folder2);
        }

        /// <summary>
        ///     Node actions for Context Menu
        /// </summary>
        public IReadOnlyList<ITreeConfigActionItem> NodeActions
        {
            get
            {
                // The order is top group, separator, filtered explorer actions, separator, bottom
                // group; each separator appears only when its fixed group is non-empty.
                var nodeActions = new List<ITreeConfigActionItem>();

                if (TopFixedNodeActions.Any())
                {
                    nodeActions.AddRange(TopFixedNodeActions);
                    nodeActions.Add(new ActionSeparator());
                }

                nodeActions.AddRange(GetActions(explorerDescriptor.ActionTree.ToList()));

                if (BottomFixedNodeActions.Any())
                {
                    nodeActions.Add(new ActionSeparator());
                    nodeActions.AddRange(BottomFixedNodeActions);
                }

                return nodeActions;
            }
        }

        public IReadOnlyList<ITreeConfigActionItem> FixedNodeActions
        {
            get
            {
                // Explorer actions are left out; the separator is added before the bottom group
                // even when the top group is empty, so the list can then start with it.
                var nodeActions = new List<ITreeConfigActionItem>();
                
                if (TopFixedNodeActions.Any())
                {
                    nodeActions.AddRange(TopFixedNodeActions);
                }
                
                if (BottomFixedNodeActions.Any())
                {
                    nodeActions.Add(new ActionSeparator());
                    nodeActions.AddRange(BottomFixedNodeActions);
                }

                return nodeActions;
            }
        }

        private IReadOnlyList<ITreeConfigActionItem> TopFixedNodeActions => explorerDescriptor.TopActionTree;

        private IReadOnlyList<ITreeConfigActionItem> BottomFixedNodeActions => explorerDescriptor.BottomActionTree;
    }
}
