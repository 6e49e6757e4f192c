/*
 * Report node that owns a view list, a lazily created filter, preset child nodes and the actions
 * offered for its report type. The public constructor creates the list from the descriptor's
 * ListType, and both constructors initialise the list with the report path and resolve the default
 * action. Context-menu actions are rebuilt by GetActions on each read, dropping actions that the
 * server's permissions deny and folders left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.BusinessObjects;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public class BLReportNode : BLNode
    {
        private const string DEFAULT_FILTER_NAME = ".default";

        private BLBaseFilter defaultFilter;
        private readonly IServer server;

        public BLReportNode(NodeParams nodeParams) : this(nodeParams, CreateList(nodeParams.ReportType)) { }

        /// <summary>
        /// ReportType must be set before list.Init and InitActionsByType, because both read it.
        /// </summary>
        protected BLReportNode(NodeParams nodeParams, BLViewListBase list) : base(nodeParams.Name, nodeParams.ReportType.ContainsSeparator)
        {
            Presets = new Dictionary<ReportDescriptor, BLReportNode>();

            ReportType = nodeParams.ReportType;
            server = nodeParams.Server;

            List = list;
            list.Init(ReportType, ReportType.GetPath(nodeParams.ExplorerName));

            InitActionsByType();
        }
        
        private static BLViewListBase CreateList(ReportDescriptor reportType)
        {
            // ListType must be a BLViewListBase type with a public parameterless constructor, or
            // the creation or the cast throws.
            return (BLViewListBase)Activator.CreateInstance(reportType.ListType);
        }

        private void InitActionsByType()
        {
            var reportTypeActionTree = ReportType?.ActionTree;

            // Without an action tree, the default action is not resolved and DefaultAction stays
            // null.
            if (reportTypeActionTree == null)
            {
                return;
            }

            SetDefaultActionType(ReportType.DefaultActionType);
        }

        private void SetDefaultActionType(Type actionType)
        {
            if (actionType == null)
            {
                return;
            }

            DefaultAction = ActionManager.Instance.GetAction(actionType);
        }

        /// <summary>
        /// Recursive: separators are always kept and counted, folders are rebuilt from their
        /// filtered contents and kept only if non-empty, and actions are kept if special or
        /// permitted on this node's server. If the result holds only separators it is emptied; e.g.
        /// separator, denied action, separator gives two items, both separators, so an empty list
        /// is returned.
        /// </summary>
        protected IReadOnlyList<ITreeConfigActionItem> GetActions(IReadOnlyList<ITreeConfigActionItem> actionItems)
        {
            var actions = new List<ITreeConfigActionItem>();

            int separatorCounter = 0;

            foreach (var actionItem in actionItems)
            {
                if (actionItem is ActionSeparator)
                {
                    actions.Add(actionItem);

                    separatorCounter++;
                }

                if (actionItem is ActionFolder folder)
                {
                    var folderActions = GetActions(folder.ActionTree.ToList());

                    if (folderActions.Count > 0)
                    {
                        actions.Add(new ActionFolder(folder.GetCaption(), folderActions.ToArray()));
                    }
                }

                if (actionItem is ActionBase action)
                {
                    if (action is SpecialAction || PermissionsUtils.Check(action.GetPermissions(), server))
                    {
                        actions.Add(action);
                    }
                }
            }

            var actionsCount = actions.Count;

            if (actionsCount > 0 && actionsCount == separatorCounter)
            {
                actions.Clear();
            }

            return actions;
        }

        public BLViewListBase List { get; }

        public virtual BLBaseFilter Filter
        {
            // Created on first read through CreateFilter and cached; it stays null only if the
            // filter manager returns none.
            get => defaultFilter ?? (defaultFilter = CreateFilter());
            set
            {
                // Assigning null disposes the current filter, so the next read builds a fresh
                // default.
                if (value == null)
                {
                    DisposeFilter();
                }
                defaultFilter = value;
            }
        }

        /// <summary>
        /// Nodes are keyed by their list instance rather than by hash code.
        /// </summary>
        public override object Key => List;

        public IDictionary<ReportDescriptor, BLReportNode> Presets { get; }

        public ReportDescriptor ReportType { get; }

        public IAction DefaultAction { get; private set; }

        /// <summary>
        /// Node actions for Context Menu
        /// </summary>
        public IReadOnlyList<ITreeConfigActionItem> ActionTree => GetActions(ReportType.ActionTree.ToList());

        public override void RemoveTreeNode()
        {
            base.RemoveTreeNode();

            // Detaches first, then clears the list and disposes the filter through the Filter
            // setter.
            List.Clear();

            Filter = null;
        }

        private BLBaseFilter CreateFilter()
        {
            BLBaseFilter filter = FilterManager.Instance.GetNewFilter(List.TypeFilter, server);

            if (filter != null)
            {
                // Preset filters take the node name; all others take the fixed default name.
                filter.Name = ReportType is PresetReportDescriptor ? Name : DEFAULT_FILTER_NAME;
            }

            return filter;
        }

        public void AddFilterPreset(BLReportNode newNode)
        {
            // Dictionary.Add throws if a preset with the same report type is already registered.
            Presets.Add(newNode.ReportType, newNode);
        }

        /// <summary>
        /// Starts at 1 and grows by one on each IncrementNumberPresetCopy call.
        /// </summary>
        public int NumberPresetCopy { get; private set; } = 1;

        public void IncrementNumberPresetCopy()
        {
            var newNumberPresetCopy = NumberPresetCopy + 1;
            NumberPresetCopy = newNumberPresetCopy;
        }

        public override string NodeInfo
        {
            get
            {
                // The descriptor's loading method wins over the list's; a placeholder text is
                // returned if neither is set.
                if (ReportType.LoadingMethodId != null)
                {
                    return ReportType.LoadingMethodId.Caption;
                }

                if (List.LoadingMethodId != null)
                {
                    return List.LoadingMethodId.Caption;
                }

                return "#UNKNOWN_METHOD#";
            }
        }

        private void DisposeFilter()
        {
            if (defaultFilter is IDisposable disposableFilter)
            {
                disposableFilter.Dispose();
            }
        }
    }
}
