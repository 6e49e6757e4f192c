using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.BusinessObjects;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.LongTimeCall;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Controller of one explorer: a root node per server in the tree, the report of the selected
    /// node in the grid, the node's actions as the tree's tool items. It holds view models only;
    /// the program shows them (GridNavigator, null until the program's window sets it) and opens
    /// the cards.
    /// </summary>
    public abstract class BLControllerBase : IController
    {
        private readonly Dictionary<BLRootReportNode, ServerConnect> roots = new Dictionary<BLRootReportNode, ServerConnect>();

        private readonly TaskJournalManager taskJournalManager = new TaskJournalManager();

        private IReadOnlyList<object> linkContext;

        protected BLControllerBase(ExplorerDescriptor explorer, TreeNavigatorViewModel treeNavigator)
        {
            Explorer = explorer;
            TreeNavigator = treeNavigator;
            TreeNavigator.ExplorerName = explorer.Name;
            TreeNavigator.OnClick += OnNodeClick;
            Grid.RowDoubleClick += row => (CurrentNode as BLReportNode)?.DefaultAction?.Call(Args);
            Grid.LinkClick += OnLinkClick;
            Grid.FilterApplied += OnFilterApplied;
            Grid.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Grid.SelectedRows))
                {
                    RefreshActionStates();
                }
            };
            LinksManager = new LinksManager(this);
            Reports.Base.OpenObjectManager.Instance.Controller = this;
        }

        public ExplorerDescriptor Explorer { get; }

        public TreeNavigatorViewModel TreeNavigator { get; }

        public GridNavigatorViewModel Grid { get; } = new GridNavigatorViewModel();

        public GridNavigatorView GridNavigator { get; set; }

        public string ExplorerName => Explorer.Name;

        public string ExplorerId => Explorer.Id;

        public BLNode CurrentNode { get; private set; }

        public ServerConnect CurrentServer => CurrentNode == null ? null : GetServer(CurrentNode);

        public IReadOnlyList<BLBase> SelectedObjects => Grid.SelectedRows.OfType<BLBase>().ToList();

        public BLBase FirstSelectedObject => SelectedObjects.FirstOrDefault();

        public IReportContext CurrentReportContext { get; private set; }

        public ILinksManager LinksManager { get; }

        private ActionArgs Args => new ActionArgs(this);

        /// <summary>
        /// Adds the server's root, named as the server unless a name is given.
        /// </summary>
        public BLRootReportNode AddServer(ServerConnect server, string name = null)
        {
            var root = new BLRootReportNode(Explorer, server, name ?? server.ServerName, (BLViewListBase)Activator.CreateInstance(Explorer.RootReport.ListType));

            roots.Add(root, server);
            AddReportNode(root, null);

            return root;
        }

        /// <summary>
        /// Takes the server's root out of the tree and out of the controller.
        /// </summary>
        public void RemoveRoot(ServerConnect server)
        {
            var root = GetRootNode(server);

            TreeNavigator.RemoveRootTreeNode(root.TreeNode);
            roots.Remove(root);
        }

        public BLRootReportNode GetRootNode(IServer server)
        {
            return roots.FirstOrDefault(pair => pair.Value == server).Key;
        }

        /// <summary>
        /// Logs the operator in, indexes the server's reports and builds the tree under its root;
        /// false when the login fails.
        /// </summary>
        public async Task<bool> Login(ServerConnect server, string user, string password)
        {
            if (!await server.Login(user, password))
            {
                return false;
            }

            ConfigurationManager.Instance.Init(new BLFeaturesConfig(server.Features.Select(name => new BLFeatureConfigItem(name)).ToList()), server);
            BLNodeManager.LoadAndBuildNodes(this, GetRootNode(server));
            RefreshActions();

            return true;
        }

        public Task Logout(ServerConnect server)
        {
            var root = GetRootNode(server);

            foreach (var node in GetDescendants(root).ToList())
            {
                node.RemoveTreeNode();
            }

            TreeNavigator.RemoveChildNodes(root.TreeNode);
            ConfigurationManager.Instance.Reset(server);

            var logout = server.Logout();

            SelectNode(root);

            return logout;
        }

        /// <summary>
        /// Selects the node in the tree, which shows its report and actions; a node already selected
        /// is shown again.
        /// </summary>
        public void SelectNode(BLNode node)
        {
            if (TreeNavigator.SelectedNode == node.TreeNode)
            {
                TreeNavigator.SelectedNodeClick();
            }
            else
            {
                TreeNavigator.SelectedNode = node.TreeNode;
            }
        }

        /// <summary>
        /// The server of the node's root; null for a node not in the tree.
        /// </summary>
        public ServerConnect GetServer(BLNode node)
        {
            var treeNode = node.TreeNode;

            while (treeNode?.ParentNode != null)
            {
                treeNode = treeNode.ParentNode;
            }

            return treeNode?.Data is BLRootReportNode root && roots.TryGetValue(root, out var server) ? server : null;
        }

        public IReadOnlyList<ReportDescriptor> GetSupportTypes(ServerConnect server)
        {
            return ConfigurationManager.Instance.GetSupportNodes(server, ExplorerId);
        }

        public ReportDescriptor GetRootType(ServerConnect server)
        {
            return GetRootNode(server).ReportType;
        }

        public void AddReportNode(BLReportNode node, BLNode parent)
        {
            AddNodeInNavigator(node, parent);

            node.List.CompleteLoad += (list, isLoaded) => ShowReport(list);
            node.List.Refreshed += (list, e) => ShowReport((BLViewListBase)list);
            node.List.LoadingProgressChanged += (list, progress) => Grid.UpdateProgress();
        }

        public void AddNodeInNavigator(BLNode node, BLNode parent)
        {
            node.AddNodeInNavigator(parent);

            if (parent == null)
            {
                TreeNavigator.AddTreeNode(node.TreeNode);
            }
        }

        /// <summary>
        /// Loads the report of every report node of the current server into a list of its own and
        /// waits for them; returns an error for each one that did not load. Each loaded list is
        /// handed to loaded, with its report's path, before it is cleared.
        /// </summary>
        public IEnumerable<Exception> LoadAllReports(Action<string, BLViewListBase> loaded = null)
        {
            var server = CurrentServer;
            var errors = new List<Exception>();
            var loads = new List<KeyValuePair<string, BLViewListBase>>();

            foreach (var node in GetDescendants(GetRootNode(server)).OfType<BLReportNode>())
            {
                var path = node.ReportType.GetPath(ExplorerName);

                try
                {
                    if (node.ReportType.LoadingMethodId == null || node.Filter?.IsAppliable() == false)
                    {
                        continue;
                    }

                    var list = (BLViewListBase)Activator.CreateInstance(node.ReportType.ListType);

                    list.Init(node.ReportType, path);
                    list.FilterLoad = node.Filter;
                    list.SetContextIdObject(GetRootObject());
                    list.Load();
                    loads.Add(new KeyValuePair<string, BLViewListBase>(path, list));
                }
                catch (Exception e)
                {
                    errors.Add(new TorsatraException("Report " + path + " failed to load", e));
                }
            }

            // CallId is cleared last when a load completes or fails.
            SpinWait.SpinUntil(() => loads.All(load => load.Value.CallId == null), TimeSpan.FromMinutes(1));

            foreach (var load in loads)
            {
                if (!load.Value.HasRealData)
                {
                    errors.Add(new TorsatraException("Report " + load.Key + " did not load"));
                }

                loaded?.Invoke(load.Key, load.Value);

                load.Value.Clear();
            }

            return errors;
        }

        public virtual object GetRootObject()
        {
            return CurrentServer;
        }

        public void OpenServer(BLBase obj)
        {
            SelectNode(GetRootNode(obj.Server));
        }

        public void RefreshSelectedObject()
        {
            if (CurrentNode is BLReportNode node)
            {
                ShowReport(node.List);
            }
        }

        public void OpenObject(BLBase obj, bool readOnly)
        {
            OpenObject(obj, readOnly, null);
        }

        /// <summary>
        /// Shows the object's card; an editable one is saved through the saver.
        /// </summary>
        public abstract void OpenObject(BLBase obj, bool readOnly, ISaver saver);

        /// <summary>
        /// Opens the linked object in its explorer; the program's controller knows the explorers.
        /// </summary>
        public virtual void OpenExplorer(IExplorerLink link)
        {
            throw new LogicException("The " + link.Explorer + " cannot be opened from the " + ExplorerName + ".");
        }

        public bool IsRootObject(ILinkValue value)
        {
            return value is IExplorerLink link && link.Explorer == ExplorerId && Equals(link.Guid, GetRootObject());
        }

        /// <summary>
        /// Sets Enabled and Visible of the current action tool items from their actions' states.
        /// </summary>
        public void RefreshActionStates()
        {
            RefreshActionStates(TreeNavigator.ActionToolItems);
            RefreshActionStates(Grid.ToolItems);
        }

        internal void OpenReport(BLReportNode node, IReadOnlyList<object> context)
        {
            linkContext = context;
            SelectNode(node);
        }

        internal void LoadReport(BLReportNode node, IReadOnlyList<object> context)
        {
            var list = node.List;

            list.FilterLoad = node.Filter;
            list.SetContextIdObjects(context);

            if (CurrentNode == node)
            {
                Grid.SetLoading(new LongTimeCallService(list, taskJournalManager));
            }

            list.Load();

            if (!list.IsLoading)
            {
                ShowReport(list);
            }
        }

        /// <summary>
        /// Shows the list in the grid, as a card for a card report, if it is the current node's;
        /// rows the server deleted are left out.
        /// </summary>
        internal void ShowReport(BLViewListBase list)
        {
            if ((CurrentNode as BLReportNode)?.List != list || list.IsLoading)
            {
                return;
            }

            Grid.SetLoading(null);

            if (list.IsShowAsCard && list.Count > 0)
            {
                Grid.ShowCard(list[0]);
            }
            else
            {
                Grid.ShowList(list.Where(row => row.StatusState != ObjectStatus.Deleted), list.TypeObject ?? typeof(object), server: CurrentServer);
            }
        }

        private void OnNodeClick(TreeNavigatorNode treeNode)
        {
            var context = linkContext;

            linkContext = null;
            // The rows of the report left go first: the new node's actions are not checked on them.
            if (CurrentNode != treeNode.Data)
            {
                Grid.ShowList(new object[0], typeof(object));
            }

            CurrentNode = (BLNode)treeNode.Data;
            CurrentReportContext = null;
            Grid.MasterDetail = null;
            RefreshActions();

            if (CurrentNode is BLReportNode node)
            {
                // A report may name a context of its own, made like the default one.
                CurrentReportContext = node.ReportType.ReportContexType == null ? new ReportContext(this, node)
                    : (IReportContext)Activator.CreateInstance(node.ReportType.ReportContexType, this, node);
                Grid.FilterFields = node.List.VisibleFilter && node.Filter != null && FilterManager.Instance.FieldEditors != null
                    ? FilterManager.Instance.FieldEditors(node.Filter) : new FilterFieldViewModel[0];
                LoadReport(node, context ?? new[] { GetRootObject() });
            }
            else
            {
                Grid.FilterFields = new FilterFieldViewModel[0];
                Grid.SetLoading(null);
            }
        }

        /// <summary>
        /// The applied filter is saved for the next start, then the report loads with it.
        /// </summary>
        private void OnFilterApplied()
        {
            if (CurrentNode is BLReportNode node)
            {
                BLNodeManager.SavePreferences(node, this, CurrentServer);
            }
            CurrentReportContext?.ReloadReport();
        }

        private void OnLinkClick(object row, string fieldName)
        {
            try
            {
                LinksManager.Goto(new[] { (BLBase)row }, fieldName);
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }

        private void RefreshActions()
        {
            if (CurrentNode == null)
            {
                return;
            }

            var root = CurrentNode as BLRootReportNode;
            var actions = root != null ? CurrentServer.IsAuthorized ? root.NodeActions : root.FixedNodeActions : (CurrentNode as BLReportNode)?.ActionTree;
            var toolsInGrid = CurrentNode.TreeNode.ToolsInGrid;

            TreeNavigator.AddActionToolItems(ToToolItems(actions ?? new ITreeConfigActionItem[0]));
            // A report's own actions also show above its grid.
            CurrentNode.TreeNode.ClearToolsInGrid();
            if (root == null && actions != null)
            {
                toolsInGrid.AddRange(ToToolItems(actions));
                toolsInGrid.ForEach(item => item.Position = ToolTypePosition.ToolBar);
            }
            Grid.ToolItems = toolsInGrid.ToList();
            RefreshActionStates();
        }

        private List<BaseToolItemViewModel> ToToolItems(IEnumerable<ITreeConfigActionItem> actions)
        {
            var items = new List<BaseToolItemViewModel>();

            foreach (var item in actions.Where(item => !item.IsTestOnly() || ClientSettingsConfig.Instance.IsTestMode))
            {
                if (item is ActionSeparator)
                {
                    items.Add(new SeparatorToolItemViewModel());
                }
                else if (item is ActionFolder folder)
                {
                    var popUp = new PopUpToolItemViewModel(folder.GetCaption());

                    ToToolItems(folder.ActionTree).ForEach(popUp.ToolItems.Add);
                    items.Add(popUp);
                }
                else if (item is IAction action)
                {
                    items.Add(new ActionToolItemViewModel(action.GetCaption(), args => action.Call(Args))
                    {
                        Action = action,
                        KeyGesture = action.KeyGesture
                    });
                }
            }

            return items;
        }

        private void RefreshActionStates(IEnumerable<BaseToolItemViewModel> items)
        {
            foreach (var item in items)
            {
                if (item is PopUpToolItemViewModel popUp)
                {
                    RefreshActionStates(popUp.ToolItems);
                }
                else if (item is ActionToolItemViewModel tool && tool.Action is IAction action)
                {
                    var state = ActionState.Disabled;

                    try
                    {
                        state = action.CheckActionState(Args);
                    }
                    catch (Exception e)
                    {
                        MessageHelper.LogGUIError("State of " + action.GetCaption() + " failed", e);
                    }

                    tool.Enabled = state == ActionState.Normal;
                    tool.Visible = state != ActionState.Invisible;
                }
            }
        }

        internal static IEnumerable<BLNode> GetDescendants(BLNode node)
        {
            foreach (var child in node.TreeNode.Nodes.Select(treeNode => (BLNode)treeNode.Data).ToList())
            {
                yield return child;

                foreach (var descendant in GetDescendants(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
