/*
 * Shows a player group's inclusion and exclusion trigger actions as a two-level tree: one bold
 * root row per trigger type, with action rows under it that carry edit and delete links. Init must
 * be called first; it stores the shared bean and registers OnAddAction and OnEditAction as the
 * bean's callbacks. The add and edit links call out through the bean's AddAction and EditAction
 * delegates, and the bean answers through those callbacks. SetActions fills the tree from a group,
 * and Save writes the tree's actions back into the group's update object. Each load, add, edit or
 * delete re-checks the actions and raises ActionsValidated.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.ManagePlayerGroupsBean;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
    internal partial class PlayerGroupActionsControl : BaseInvokeControl
    {
        /// <summary>
        /// Shared with the caller through Init and null until then; GetRootNode, CreateDescription
        /// and the link handlers all dereference it.
        /// </summary>
        private ManagePlayerGroupsBean bean;

        private const String EDIT = "Edit";
        private const String DELETE = "Delete";
        /// <summary>
        /// Position of the "error" image in imageCollection. It is set as a node's StateImageIndex
        /// to flag a failing action, and -1 means no image.
        /// </summary>
        private const int ERROR_IMAGE_INDEX = 0;
        /// <summary>
        /// Raised with null when every action passes the check, or with the error message when any
        /// action fails.
        /// </summary>
        public event Action<String> ActionsValidated;

        public PlayerGroupActionsControl()
        {
            InitializeComponent();
            DevExpressControlHelper.ConfigureDefaultToolTip(toolTipController);
        }

        /// <summary>
        /// Must run before SetActions or any link click, since those paths read bean. It overwrites
        /// any callbacks already set on the bean.
        /// </summary>
        public void Init(ManagePlayerGroupsBean bean)
        {
            this.bean = bean;
            bean.OnAddAction = OnAddAction;
            bean.OnEditAction = OnEditAction;
        }

        /// <summary>
        /// Appends in list order, so tree order follows the list; an empty list adds no rows and
        /// creates no root for that type.
        /// </summary>
        private void AddActions(PlayerGroupActionTriggerType actionTriggerType,
            IReadOnlyList<BLPlayerGroupTriggerAction> actions)
        {
            foreach (var action in actions)
            {
                AddAction(actionTriggerType, action);
            }
        }

        /// <summary>
        /// Finds or creates the root for the type, then appends a row whose item cell holds the
        /// description object and whose edit and delete cells hold link text. It flags the row with
        /// the error image when its check fails and expands the root so the new row is visible.
        /// </summary>
        private TreeListNode AddAction(PlayerGroupActionTriggerType actionTriggerType,
            BLPlayerGroupTriggerAction playerGroupTriggerAction)
        {
            var rootNode = GetRootNode(actionTriggerType);
            var actionNode = actionsTreeList.AppendNode(new object[]
            {
                CreateDescription(actionTriggerType, playerGroupTriggerAction),
                EDIT, DELETE
            },
                rootNode);

            actionNode.StateImageIndex = GetErrorImageIndex(actionNode);
            rootNode.Expanded = true;

            return actionNode;
        }

        /// <summary>
        /// Called back by the bean once the user has added an action. For example, if only an
        /// Exclusion root exists and an Inclusion action is added, GetRootNode appends the
        /// Inclusion root at index 1, and SetNodeIndex then moves it to index 0.
        /// </summary>
        private void OnAddAction(PlayerGroupActionTriggerType actionTriggerType,
            BLPlayerGroupTriggerAction playerGroupTriggerAction)
        {
            var actionNode = AddAction(actionTriggerType, playerGroupTriggerAction);
            RaiseActionsValidatedEvent(actionNode.StateImageIndex);

            // Exclusion roots need no reordering because they belong at the end anyway.
            if (actionTriggerType != PlayerGroupActionTriggerType.Inclusion)
            {
                return;
            }

            var rootNode = actionNode.ParentNode;
            if (rootNode.PrevNode != null)
            {
                actionsTreeList.SetNodeIndex(rootNode, 0);
            }
        }

        /// <summary>
        /// BeginUpdate batches redraws, and the finally block ensures EndUpdate runs even if
        /// reading the group throws. Inclusion is added first so that its root comes first.
        /// </summary>
        public void SetActions(BLPlayerGroup playerGroup)
        {
            try
            {
                actionsTreeList.BeginUpdate();
                actionsTreeList.ClearNodes();

                AddActions(PlayerGroupActionTriggerType.Inclusion, playerGroup.ActionsOnInclude);
                AddActions(PlayerGroupActionTriggerType.Exclusion, playerGroup.ActionsOnExclude);
                RaiseActionsValidatedEvent();
            }
            finally
            {
                actionsTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Removes all rows without raising ActionsValidated.
        /// </summary>
        public void Clear()
        {
            actionsTreeList.ClearNodes();
        }

        /// <summary>
        /// Reads each action object back from its row's description, in tree order.
        /// </summary>
        private IReadOnlyList<BLPlayerGroupTriggerAction> GetActions(TreeListNode rootNode)
        {
            var list = new List<BLPlayerGroupTriggerAction>();

            foreach (TreeListNode actionNode in rootNode.Nodes)
            {
                var description = GetDescription(actionNode);
                list.Add(description.PlayerGroupTriggerAction);
            }

            return list.AsReadOnly();
        }

        /// <summary>
        /// Matches each root to its trigger type. A type with no root, because it had no actions or
        /// its last action was deleted, is cleared on the update object rather than left as it was.
        /// A root of any other type throws.
        /// </summary>
        public void Save(BLPlayerGroup playerGroup)
        {
            TreeListNode includeRootNode = null;
            TreeListNode excludeRootNode = null;

            foreach (TreeListNode rootNode in actionsTreeList.Nodes)
            {
                var actionTriggerType = GetActionTriggerType(rootNode);
                switch (actionTriggerType)
                {
                    case PlayerGroupActionTriggerType.Inclusion:
                        includeRootNode = rootNode;
                        break;

                    case PlayerGroupActionTriggerType.Exclusion:
                        excludeRootNode = rootNode;
                        break;

                    default:
                        throw new TorsatraException($"Unsupported type: {actionTriggerType}");
                }
            }

            var playerGroupUpdate = playerGroup.PlayerGroupUpdate;
            if (includeRootNode != null)
            {
                playerGroupUpdate.SetActionsOnInclude(GetActions(includeRootNode));
            }
            else
            {
                playerGroupUpdate.ClearActionsOnInclude();
            }

            if (excludeRootNode != null)
            {
                playerGroupUpdate.SetActionsOnExclude(GetActions(excludeRootNode));
            }
            else
            {
                playerGroupUpdate.ClearActionsOnExclude();
            }
        }

        /// <summary>
        /// Valid only for root rows, whose item cell holds a ComboDictionaryItem; an action row's
        /// item cell holds a description, so the cast would fail.
        /// </summary>
        private PlayerGroupActionTriggerType GetActionTriggerType(TreeListNode rootNode)
        {
            var comboDictionaryItem = (ComboDictionaryItem<PlayerGroupActionTriggerType>)rootNode[itemTreeListColumn];

            return comboDictionaryItem.Key;
        }

        /// <summary>
        /// Scans the root rows in order. If none matches, it appends a new root at the end,
        /// labelled from the bean's ActionTriggerTypes lookup for the type.
        /// </summary>
        private TreeListNode GetRootNode(PlayerGroupActionTriggerType actionTriggerType)
        {
            foreach (TreeListNode node in actionsTreeList.Nodes)
            {
                if (GetActionTriggerType(node).Equals(actionTriggerType))
                {
                    return node;
                }
            }

            var playerGroupData = bean.PlayerGroupData;

            return actionsTreeList.AppendNode(new object[]
            {
                new ComboDictionaryItem<PlayerGroupActionTriggerType>(actionTriggerType,
                    playerGroupData.ActionTriggerTypes[actionTriggerType])
            },
                null);
        }

        private void addActionHyperLinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Marking the event handled suppresses the editor's default attempt to open the link
            // text.
            e.Handled = true;
            bean.AddAction?.Invoke(this);
        }

        /// <summary>
        /// Acts on the focused row. The bean's EditAction later calls OnEditAction, which writes to
        /// the focused row again, so focus has to stay on that row in between.
        /// </summary>
        private void editActionRepositoryItemHyperLinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            var description = GetDescription(actionsTreeList.FocusedNode);
            bean.EditAction?.Invoke(description.PlayerGroupTriggerAction, description.ActionTriggerType, this);
        }

        /// <summary>
        /// Replaces the focused row's description in place, recomputes its error flag and
        /// revalidates.
        /// </summary>
        private void OnEditAction(PlayerGroupActionTriggerType actionTriggerType,
            BLPlayerGroupTriggerAction playerGroupTriggerAction)
        {
            actionsTreeList.BeginUpdate();
            try
            {
                var actionNode = actionsTreeList.FocusedNode;
                actionNode[itemTreeListColumn] = CreateDescription(actionTriggerType, playerGroupTriggerAction);
                var stateImageIndex = GetErrorImageIndex(actionNode);
                actionNode.StateImageIndex = stateImageIndex;
                RaiseActionsValidatedEvent(stateImageIndex);
            }
            finally
            {
                actionsTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Root rows get no links from CustomNodeCellEdit, and the null-parent check skips any
        /// click on a root. When the deleted row is its root's only child, the whole root is
        /// removed, so Save will clear that trigger type.
        /// </summary>
        private void deleteActionRepositoryItemHyperLinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            var actionNode = actionsTreeList.FocusedNode;
            var rootNode = actionNode.ParentNode;
            if (rootNode == null)
            {
                return;
            }
            
            if (actionNode.PrevNode != null || actionNode.NextNode != null)
            {
                actionsTreeList.DeleteNode(actionNode);
            }
            else
            {
                actionsTreeList.DeleteNode(rootNode);
            }

            RaiseActionsValidatedEvent();
        }

        /// <summary>
        /// For root rows, replaces the edit and delete cells' editor with a plain RepositoryItem,
        /// so no link is shown or fires there.
        /// </summary>
        private void actionsTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Node.ParentNode != null)
            {
                return;
            }

            if (e.Column == editTreeListColumn || e.Column == deleteTreeListColumn)
            {
                e.RepositoryItem = new RepositoryItem();
            }
        }

        /// <summary>
        /// Makes root rows bold; action rows keep the default font.
        /// </summary>
        private void actionsTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.ParentNode != null)
            {
                return;
            }

            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        }

        private PlayerGroupActionDescription CreateDescription(PlayerGroupActionTriggerType actionTriggerType,
            BLPlayerGroupTriggerAction playerGroupTriggerAction)
        {
            return new PlayerGroupActionDescription(actionTriggerType, playerGroupTriggerAction, bean.PlayerGroupData);
        }

        private PlayerGroupActionDescription GetDescription(TreeListNode node)
        {
            return node[itemTreeListColumn] as PlayerGroupActionDescription;
        }

        /// <summary>
        /// Only notification actions can fail this check, and only when their email template is
        /// flagged as deleted; every other action passes.
        /// </summary>
        private static bool IsActionDeleted(BLPlayerGroupTriggerAction playerGroupTriggerAction)
        {
            var sendNotificationPlayerGroupTriggerAction = playerGroupTriggerAction as BLNotificationPlayerGroupTriggerAction;

            return sendNotificationPlayerGroupTriggerAction != null && sendNotificationPlayerGroupTriggerAction.EmailTemplateDeleted;
        }

        /// <summary>
        /// Supplies the error tooltip only while the mouse is over a row's state image and that
        /// image is the error image.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var treeList = e.SelectedControl as TreeList;
            if (treeList == null)
            {
                return;
            }

            var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitInfoType != HitInfoType.StateImage)
            {
                return;
            }

            var hoverNode = hitInfo.Node;
            if (hoverNode.StateImageIndex == ERROR_IMAGE_INDEX)
            {
                e.Info = new ToolTipControlInfo(hoverNode, "'Send notification' action uses deleted email template");
            }
        }

        /// <summary>
        /// Returns 0 for a failing action and -1, meaning no image, otherwise.
        /// </summary>
        private int GetErrorImageIndex(TreeListNode treeListNode)
        {
            if (!CheckAction(treeListNode))
            {
                return ERROR_IMAGE_INDEX;
            }

            return -1;
        }

        /// <summary>
        /// Root rows have no description, so a null description counts as passing.
        /// </summary>
        private bool CheckAction(TreeListNode treeListNode)
        {
            var description = GetDescription(treeListNode);

            return description == null || !IsActionDeleted(description.PlayerGroupTriggerAction);
        }

        /// <summary>
        /// Walks every action row under every root and stops at the first failing one.
        /// </summary>
        private bool CheckAllActions()
        {
            foreach (TreeListNode rootNode in actionsTreeList.Nodes)
            {
                foreach (TreeListNode actionNode in rootNode.Nodes)
                {
                    if (!CheckAction(actionNode))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void RaiseActionsValidatedEvent()
        {
            RaiseActionsValidatedEvent(CheckAllActions());
        }

        /// <summary>
        /// Short-circuits on the caller's result. For example, an index of 0 gives false without a
        /// scan, while -1 scans every action.
        /// </summary>
        private void RaiseActionsValidatedEvent(int index)
        {
            RaiseActionsValidatedEvent(index != ERROR_IMAGE_INDEX && CheckAllActions());
        }

        /// <summary>
        /// A null message means valid; the error text is the same as the tooltip shown on flagged
        /// rows.
        /// </summary>
        private void RaiseActionsValidatedEvent(bool isValid)
        {
            ActionsValidated?.Invoke(isValid ? null : $"'Send notification' action uses deleted email template");
        }
    }
}
