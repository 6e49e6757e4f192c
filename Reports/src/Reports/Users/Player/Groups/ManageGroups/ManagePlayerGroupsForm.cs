/*
 * A WinForms dialog for editing a list of player groups: each group's name, auto-include and
 * auto-exclude conditions, actions and usages. ManagePlayerGroupsBean supplies the data; the form
 * registers OnLoad, OnSave and OnLoadUsages on it, and each of these callbacks applies its result
 * on the form's thread through Invoke. The group list control drives editing. Before the selection
 * moves, BeforeSelectItem validates the editors and writes them into the outgoing group. After a
 * change, SelectedItemChanged loads the newly selected group into the editors. Save validates,
 * writes the current group, checks every group's actions, then hands the list to the bean and
 * waits for OnSave.
 */
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.Usages;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl;
using Com.Torsatra.ServiceManager.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// The selected group's name and conditions live only in the editors until BeforeSelectItem or
    /// Save copies them back through SavePlayerGroup, so the objects in the list can lag behind
    /// what is on screen.
    /// </summary>
    internal class ManagePlayerGroupsForm : BaseForm
    {
        /// <summary>
        /// Set once in the public constructor. The form reads its PlayerGroupData, PlayerGroups,
        /// SelectedPlayerGroup, Save, OpenUsage and WebDocPageUrl members.
        /// </summary>
        private readonly ManagePlayerGroupsBean bean;
        /// <summary>
        /// Built in code rather than in InitializeComponent and shown as the popup of
        /// usagesPopupContainerEdit. SetUsages reassigns its OnSelect on every fill.
        /// </summary>
        private readonly GroupedListBoxControl usagesListBoxControl;

        /// <summary>
        /// Format handed to StringUtils.GenerateName together with the current groups when a new
        /// group is added.
        /// </summary>
        private const string NEW_PLAYER_GROUP = "New group {0}";
        /// <summary>
        /// Shown by CheckPlayerGroupName beside the name box when another group already has the
        /// typed name.
        /// </summary>
        private const string PLAYER_GROUP_ALREADY_EXISTS = "Player group already exists";

        private System.ComponentModel.IContainer components;
        private GroupControl groupsGroupControl;
        private SimpleButton addGroupSimpleButton;
        private SimpleButton saveSimpleButton;
        private SimpleButton cancelSimpleButton;
        private DXValidationProvider dxValidationProvider;
        private PlayerGroupsControl playerGroupsControl;
        private DXErrorProvider dxErrorProvider;
        private HyperlinkLabelControl helpHyperlinkLabelControl;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage settingsTabPage;
        private PopupContainerEdit usagesPopupContainerEdit;
        private SeparatorControl separatorControl;
        private TableLayoutPanel conditionsTableLayoutPanel;
        private PanelControl autoExcludePanelControl;
        private LabelControl autoExcludeConditionsLabelControl;
        private XtraConditionsControl autoExcludePlayerGroupConditionsControl;
        private PanelControl autoIncludeConditionsPanelControl;
        private LabelControl autoIncludeConditionsLabelControl;
        private XtraConditionsControl autoIncludePlayerGroupConditionsControl;
        private LabelControl nameLabelControl;
        private TextEdit groupNameTextEdit;
        private DevExpress.XtraTab.XtraTabPage actionsTabPage;
        private PlayerGroupActionsControl playerGroupActionsControl;

        private ManagePlayerGroupsForm()
        {
            InitializeComponent();
            DevExpressControlHelper.IncludeBarManager(this);

            usagesListBoxControl = new GroupedListBoxControl();
            // The link is set both ways: the list knows its popup edit, and the popup edit hosts
            // the list.
            usagesListBoxControl.SetPopupContainerEdit(usagesPopupContainerEdit);
            usagesPopupContainerEdit.InitPopupContainerEdit(usagesListBoxControl);

            // Delete and BeforeSelectItem hand a bool back to the list control.
            // SelectedItemChanged reloads the editors from whatever group the list reports as
            // selected.
            playerGroupsControl.Delete = DeletePlayerGroup;
            playerGroupsControl.SelectedItemChanged = SelectedItemChanged;
            playerGroupsControl.BeforeSelectItem = BeforeSelectItem;

            // Names must be non-empty after trimming and at most 50 characters long.
            dxValidationProvider.SetValidationRule(groupNameTextEdit, new TrimmedStringRequiredValidationRule());
            groupNameTextEdit.Properties.MaxLength = 50;

            // Add and Save stay disabled until OnLoad reports successful loading.
            EnableAdd(false);
            EnableSave(false);
            // The group list's tooltips are supplied on each hover by
            // OnToolTipControllerGetActiveObjectInfo.
            playerGroupsControl.ToolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
            // Every actions validation result updates the Actions tab marker and stores the
            // actions into the selected group.
            playerGroupActionsControl.ActionsValidated += OnActionsValidated;
        }

        /// <summary>
        /// Sets a tooltip only when the pointer is over a node's state image in a TreeList. For any
        /// other control or hit area, e.Info is left unchanged.
        /// </summary>
        private static void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is TreeList treeList))
            {
                return;
            }

            var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.StateImage)
            {
                return;
            }

            var node = hitInfo.Node;
            // Only state image index 0 gets this tooltip.
            if (node.StateImageIndex == 0)
            {
                e.Info = new ToolTipControlInfo(node, "'Send notification' action uses deleted email template");
            }
        }

        /// <summary>
        /// The parameterless constructor runs first, so the controls are wired before the bean
        /// callbacks are attached.
        /// </summary>
        public ManagePlayerGroupsForm(ManagePlayerGroupsBean bean) : this()
        {
            // Stored before the callbacks are attached, because each callback reads bean.
            this.bean = bean;

            bean.OnLoad = OnLoad;
            bean.OnSave = OnSave;
            bean.OnLoadUsages = OnLoadUsages;
            playerGroupActionsControl.Init(bean);
        }

        private void EnableSave(bool enable)
        {
            saveSimpleButton.Enabled = enable;
        }

        private void OnLoad(bool isLoaded)
        {
            // Invoke runs the update on the thread that owns the form, so the bean can report from
            // any thread. If loading failed, nothing is filled and Add and Save stay disabled.
            Invoke(new MethodInvoker(() =>
            {
                if (isLoaded)
                {
                    var playerGroupData = bean.PlayerGroupData;
                    autoIncludePlayerGroupConditionsControl.Init(playerGroupData.ConditionsData, playerGroupData.PlayerGroupRuleEditorConfigForInclusions);
                    autoExcludePlayerGroupConditionsControl.Init(playerGroupData.ConditionsData, playerGroupData.PlayerGroupRuleEditorConfigForExclusions);

                    var playerGroups = bean.PlayerGroups;
                    // A null or empty list gets one generated group, so after a successful load
                    // the list holds at least one group.
                    if (playerGroups != null && playerGroups.Any())
                    {
                        playerGroupsControl.AddValues(playerGroups, bean.SelectedPlayerGroup);
                    }
                    else
                    {
                        AddPlayerGroup();
                    }

                    EnableAdd(true);
                    EnableSave(true);
                }
            }));
        }

        private void AddPlayerGroup()
        {
            // The previous selection is read before AddValue, which may change it; the editors
            // show the new group only when Check accepts that previous group.
            var playerGroup = new BLPlayerGroup(StringUtils.GenerateName(GetPlayerGroups(), NEW_PLAYER_GROUP));
            var lastSelectedPlayerGroup = SelectedPlayerGroup;
            playerGroupsControl.AddValue(playerGroup);
            if (lastSelectedPlayerGroup != null && !playerGroupsControl.Check(lastSelectedPlayerGroup))
            {
                return;
            }

            // Init fills the editors directly here instead of going through SelectedItemChanged,
            // so this path does not update bean.SelectedPlayerGroup.
            Init(playerGroup);
        }

        private ICollection<BLPlayerGroup> GetPlayerGroups()
        {
            // Used for name generation, for the duplicate-name check and as the list handed to the
            // bean on save.
            return playerGroupsControl.GetValues<BLPlayerGroup>();
        }

        private void EnableAdd(bool enabled)
        {
            addGroupSimpleButton.Enabled = enabled;
        }

        private string GroupName
        {
            // Convert.ToString returns an empty string for a null EditValue, so this getter never
            // returns null.
            get => Convert.ToString(groupNameTextEdit.EditValue);
            set => groupNameTextEdit.EditValue = value;
        }

        private void SetAutoIncludeConditions(string autoIncludeConditions)
        {
            autoIncludePlayerGroupConditionsControl.SetConditions(autoIncludeConditions);
        }

        private void SetAutoExcludeConditions(string autoExcludeConditions)
        {
            autoExcludePlayerGroupConditionsControl.SetConditions(autoExcludeConditions);
        }

        private void SetUsages(IReadOnlyList<BLPlayerGroupUsage> usages)
        {
            if (usages == null || !usages.Any())
            {
                usagesPopupContainerEdit.Visible = false;
                return;
            }

            // Usages are grouped by the display name looked up from their type, so two types with
            // the same name end up in one node.
            var usageTypes = usages.GroupBy(usage => bean.PlayerGroupData.UsageTypes[usage.Type])
                               .ToDictionary(grouping => grouping.Key, grouping => (IReadOnlyList<BLPlayerGroupUsage>)grouping.ToList());

            usagesListBoxControl.AddNodes(usageTypes);
            usagesListBoxControl.OnSelect = OpenUsage;

            // For example, three usages give "3 usages found".
            usagesPopupContainerEdit.Text = $"{usages.Count} usages found";
            usagesPopupContainerEdit.Visible = true;
        }

        /// <summary>
        /// Read from the list control on every access, so it gives the selection at the moment of
        /// the call. AddPlayerGroup relies on this when it reads it before AddValue.
        /// </summary>
        private BLPlayerGroup SelectedPlayerGroup => playerGroupsControl.GetSelectedValue<BLPlayerGroup>();

        /// <summary>
        /// Reads the group but never writes to it. Edits reach a group only through SavePlayerGroup
        /// and playerGroupActionsControl.Save.
        /// </summary>
        private void Init(BLPlayerGroup playerGroup)
        {
            if (playerGroup != null)
            {
                GroupName = playerGroup.Name;
                SetAutoIncludeConditions(playerGroup.AutoInclusionConditions);
                SetAutoExcludeConditions(playerGroup.AutoExclusionConditions);
                SetUsages(playerGroup.Usages);
                playerGroupActionsControl.SetActions(playerGroup);
            }
            else
            {
                // A null group clears every editor and hides the usages box.
                GroupName = null;
                SetAutoIncludeConditions(null);
                SetAutoExcludeConditions(null);
                SetUsages(null);
                playerGroupActionsControl.Clear();
            }
        }

        private void SelectedItemChanged()
        {
            var playerGroup = SelectedPlayerGroup;
            // The bean keeps the selection too, because OpenUsage passes bean.SelectedPlayerGroup.
            bean.SelectedPlayerGroup = playerGroup;
            Init(playerGroup);
        }

        /// <summary>
        /// The result goes back to playerGroupsControl. It is false when the editors are invalid or
        /// a conditions control cannot produce its conditions. When deleting, validation is
        /// skipped, but the editor values are still written into the outgoing group.
        /// </summary>
        private bool BeforeSelectItem(bool isDeletingItem)
        {
            // For example, moving to another group while the name box is blank fails Validate, so
            // the method returns false before the outgoing group is touched.
            if (!isDeletingItem && !ValidateEditors())
            {
                return false;
            }

            var playerGroup = SelectedPlayerGroup;
            return playerGroup == null || SavePlayerGroup(playerGroup);
        }

        private void addGroupSimpleButton_Click(object sender, EventArgs e)
        {
            if (!ValidateEditors())
            {
                return;
            }

            AddPlayerGroup();
        }

        /// <summary>
        /// An empty list has nothing to check. Both checks always run, without short-circuiting, so
        /// the required-name and duplicate-name errors can show together.
        /// </summary>
        private bool ValidateEditors()
        {
            if (playerGroupsControl.IsEmpty)
            {
                return true;
            }

            // Old markers are cleared first, so a name that has been fixed since the last check
            // loses its error.
            dxErrorProvider.ClearErrors();

            var errors = 0;
            // ValidateHiddenControls is false in InitializeComponent, so the name rule is skipped
            // while the name box is not visible.
            if (!dxValidationProvider.Validate())
            {
                errors++;
            }

            if (!CheckPlayerGroupName())
            {
                errors++;
            }

            return errors == 0;
        }

        /// <summary>
        /// Names are compared exactly and case-sensitively with the text box, skipping the selected
        /// group by reference. For example, with groups "A" and "B" and "B" selected, typing "A"
        /// fails and typing "a" passes.
        /// </summary>
        private bool CheckPlayerGroupName()
        {
            var selectedPlayerGroup = SelectedPlayerGroup;
            var playerGroups = GetPlayerGroups();
            // With no selection, the check passes without comparing any names.
            if (selectedPlayerGroup != null && playerGroups.Any() && playerGroups.Any(playerGroup => playerGroup != selectedPlayerGroup && playerGroup.Name == GroupName))
            {
                dxErrorProvider.SetError(groupNameTextEdit, PLAYER_GROUP_ALREADY_EXISTS);
                return false;
            }

            // This clears every error on dxErrorProvider, not only the duplicate-name error.
            dxErrorProvider.ClearErrors();

            return true;
        }
        
        /// <summary>
        /// Returning true lets playerGroupsControl go ahead with the deletion. After confirmation,
        /// errors are cleared or the editors are validated again.
        /// </summary>
        private bool DeletePlayerGroup()
        {
            // Groups that have usages get a stronger warning before deletion.
            bool remove = SelectedPlayerGroup.Usages != null && SelectedPlayerGroup.Usages.Any();
            string name = SelectedPlayerGroup.Name;
            // The stronger text puts its question on a second line through the embedded newline.
            if (MessageHelper.ShowQuestionMessage(remove ? "Group '" + name + "' is used in promotions or UAC rules.\nDelete group anyway?" : "Do you want to delete group '" + name + "'?") != DialogResult.Yes)
            {
                return false;
            }

            // ValidateEditors returns early on an empty list without clearing anything, so the
            // empty case clears the validation errors here instead.
            if (playerGroupsControl.IsEmpty)
            {
                dxValidationProvider.ClearErrors();
            }
            else
            {
                ValidateEditors();
            }

            return true;
        }

        /// <summary>
        /// The name is written, and the list refreshed, before either conditions control is read.
        /// If exclusion fails, the name and inclusion conditions are already stored and the method
        /// still returns false.
        /// </summary>
        private bool SavePlayerGroup(BLPlayerGroup playerGroup)
        {
            playerGroup.Name = GroupName;
            playerGroupsControl.UpdateItems();

            // GetConditions reports success through its return value and the text through the out
            // variable. The same variable is reused for the exclusions.
            if (!autoIncludePlayerGroupConditionsControl.GetConditions(out string conditions))
            {
                return false;
            }
            playerGroup.AutoInclusionConditions = conditions;

            if (!autoExcludePlayerGroupConditionsControl.GetConditions(out conditions))
            {
                return false;
            }
            playerGroup.AutoExclusionConditions = conditions;
            return true;
        }

        /// <summary>
        /// Steps run in this order: validate the editors, write them into the selected group, then
        /// check the actions of every group. Only then is Save handed to the bean. The button stays
        /// disabled until OnSave reports a failure.
        /// </summary>
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            if (!ValidateEditors())
            {
                return;
            }

            var playerGroup = SelectedPlayerGroup;
            if (playerGroup != null && !SavePlayerGroup(playerGroup))
            {
                return;
            }

            var playerGroups = GetPlayerGroups();
            // Null entries are skipped. For example, if one of three groups fails CheckActions,
            // nothing goes to the bean and Save stays enabled, because the return comes before
            // EnableSave(false).
            if (playerGroups.Any(group => group != null && !group.CheckActions()))
            {
                return;
            }

            // The bean receives the collection from the list control, including any group whose
            // editors were written by SavePlayerGroup just above.
            bean.PlayerGroups = playerGroups;
            EnableSave(false);
            // If no Save delegate is set, nothing runs and the button stays disabled, because
            // EnableSave(false) has already run.
            bean.Save?.Invoke();
        }

        /// <summary>
        /// Passing true locks the group list, the tabs and Save; passing false unlocks them.
        /// </summary>
        private void EnableForm(bool enable)
        {
            if (enable)
            {
                EnableSave(false);
                groupsGroupControl.Enabled = false;
                tabControl.Enabled = false;
            }
            else
            {
                EnableSave(true);
                groupsGroupControl.Enabled = true;
                tabControl.Enabled = true;
            }
        }

        /// <summary>
        /// On success the window closes; on failure Save is enabled again so the user can retry.
        /// </summary>
        private void OnSave(bool isLoaded)
        {
            Invoke(new MethodInvoker(() =>
            {
                if (isLoaded)
                {
                    Close();
                }
                else
                {
                    EnableSave(true);
                }
            }));
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the bean, so any unsaved edits are dropped.
            Close();
        }

        private void captionTextEdit_Validated(object sender, EventArgs e)
        {
            // Revalidates only the control that raised Validated, which is the name box, so its
            // marker updates as the user leaves it.
            dxValidationProvider.Validate((Control)sender);
        }

        private void ManagePlayerGroupsForm_Load(object sender, EventArgs e)
        {
            // The size the form has when it loads becomes its minimum size.
            MinimumSize = new System.Drawing.Size(Width, Height);
        }

        private void usagesPopupContainerEdit_Popup(object sender, EventArgs e)
        {
            // Focus is cleared each time the popup opens, so a usage focused during an earlier
            // opening is not picked up again.
            usagesListBoxControl.ClearFocusedValue();
        }
        private void OpenUsage()
        {
            // Returns without locking the form when nothing is focused, for example when a group
            // header rather than a usage is chosen.
            var usage = (BLPlayerGroupUsage)usagesListBoxControl.GetFocusedValue();
            if (usage == null)
            {
                return;
            }

            // The window stays locked until OnLoadUsages runs, and that unlocks it even when
            // loading fails.
            EnableForm(true);
            bean?.OpenUsage.Invoke(bean.SelectedPlayerGroup, usage, this);
        }

        /// <summary>
        /// After a usage has been opened, a fresh usages list comes back. A failed load keeps the
        /// old list but still unlocks the window.
        /// </summary>
        private void OnLoadUsages(bool isLoaded, IReadOnlyList<BLPlayerGroupUsage> usages)
        {
            Invoke(new MethodInvoker(() =>
            {
                EnableForm(false);
                if (isLoaded)
                {
                    SetUsages(usages);
                }
            }));
        }

        private void helpHyperlinkLabelControl_Click(object sender, EventArgs e)
        {
            // The page address comes from the bean.
            WebDocPages.DOCS_URL_SEGMENTATION_START.Open(bean.WebDocPageUrl);
        }

        /// <summary>
        /// Marks the Actions tab with the error, then stores the actions in the selected group and
        /// lets Check refresh its node in the list.
        /// </summary>
        private void OnActionsValidated(string error)
        {
            if (error != null)
            {
                actionsTabPage.Image = Resources.error;
                actionsTabPage.Tooltip = error;
            }
            else
            {
                actionsTabPage.Image = null;
                actionsTabPage.Tooltip = null;
            }

            // The actions are stored and the node rechecked even when error is not null, so an
            // invalid action set still ends up in the group.
            var playerGroup = SelectedPlayerGroup;
            playerGroupActionsControl.Save(playerGroup);
            playerGroupsControl.Check(playerGroup);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the validation and error providers created with it, so disposing it
            // also releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the group list and Add on the left, the Settings and Actions
        /// tabs on the right, and Help, Save and Cancel along the bottom. It also attaches the
        /// handlers for the buttons, the name box, the usages popup and Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupsGroupControl = new GroupControl();
            playerGroupsControl = new PlayerGroupsControl();
            addGroupSimpleButton = new SimpleButton();
            saveSimpleButton = new SimpleButton();
            cancelSimpleButton = new SimpleButton();
            dxValidationProvider = new DXValidationProvider(components);
            dxErrorProvider = new DXErrorProvider(components);
            helpHyperlinkLabelControl = new HyperlinkLabelControl();
            actionsTabPage = new DevExpress.XtraTab.XtraTabPage();
            playerGroupActionsControl = new PlayerGroupActionsControl();
            settingsTabPage = new DevExpress.XtraTab.XtraTabPage();
            usagesPopupContainerEdit = new PopupContainerEdit();
            separatorControl = new SeparatorControl();
            conditionsTableLayoutPanel = new TableLayoutPanel();
            autoExcludePanelControl = new PanelControl();
            autoExcludeConditionsLabelControl = new LabelControl();
            autoExcludePlayerGroupConditionsControl = new XtraConditionsControl();
            autoIncludeConditionsPanelControl = new PanelControl();
            autoIncludeConditionsLabelControl = new LabelControl();
            autoIncludePlayerGroupConditionsControl = new XtraConditionsControl();
            nameLabelControl = new LabelControl();
            groupNameTextEdit = new TextEdit();
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)groupsGroupControl).BeginInit();
            groupsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider).BeginInit();
            actionsTabPage.SuspendLayout();
            settingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)usagesPopupContainerEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl).BeginInit();
            conditionsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)autoExcludePanelControl).BeginInit();
            autoExcludePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)autoIncludeConditionsPanelControl).BeginInit();
            autoIncludeConditionsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupNameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            SuspendLayout();
            // 
            // groupsGroupControl
            // 
            groupsGroupControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            groupsGroupControl.Controls.Add(playerGroupsControl);
            groupsGroupControl.Controls.Add(addGroupSimpleButton);
            groupsGroupControl.Location = new System.Drawing.Point(12, 12);
            groupsGroupControl.Name = "groupsGroupControl";
            groupsGroupControl.Size = new System.Drawing.Size(211, 394);
            groupsGroupControl.TabIndex = 0;
            groupsGroupControl.Text = "Groups list";
            // 
            // playerGroupsControl
            // 
            playerGroupsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            playerGroupsControl.Location = new System.Drawing.Point(1, 21);
            playerGroupsControl.Name = "playerGroupsControl";
            playerGroupsControl.Size = new System.Drawing.Size(210, 333);
            playerGroupsControl.TabIndex = 0;
            // 
            // addGroupSimpleButton
            // 
            addGroupSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            addGroupSimpleButton.Location = new System.Drawing.Point(129, 363);
            addGroupSimpleButton.Name = "addGroupSimpleButton";
            addGroupSimpleButton.Size = new System.Drawing.Size(75, 23);
            addGroupSimpleButton.TabIndex = 1;
            addGroupSimpleButton.Text = "Add group";
            addGroupSimpleButton.Click += addGroupSimpleButton_Click;
            // 
            // saveSimpleButton
            // 
            saveSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            saveSimpleButton.Location = new System.Drawing.Point(721, 412);
            saveSimpleButton.Name = "saveSimpleButton";
            saveSimpleButton.Size = new System.Drawing.Size(75, 23);
            saveSimpleButton.TabIndex = 2;
            saveSimpleButton.Text = "Save";
            saveSimpleButton.Click += saveSimpleButton_Click;
            // 
            // cancelSimpleButton
            // 
            cancelSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelSimpleButton.Location = new System.Drawing.Point(802, 412);
            cancelSimpleButton.Name = "cancelSimpleButton";
            cancelSimpleButton.Size = new System.Drawing.Size(75, 23);
            cancelSimpleButton.TabIndex = 3;
            cancelSimpleButton.Text = "Cancel";
            cancelSimpleButton.Click += cancelSimpleButton_Click;
            // 
            // dxValidationProvider
            // 
            dxValidationProvider.ValidateHiddenControls = false;
            // 
            // dxErrorProvider
            // 
            dxErrorProvider.ContainerControl = this;
            // 
            // helpHyperlinkLabelControl
            // 
            helpHyperlinkLabelControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            helpHyperlinkLabelControl.Appearance.Image = Resources.knowledgebasearticle;
            helpHyperlinkLabelControl.Appearance.Options.UseImage = true;
            helpHyperlinkLabelControl.Cursor = Cursors.Hand;
            helpHyperlinkLabelControl.ImageAlignToText = ImageAlignToText.LeftCenter;
            helpHyperlinkLabelControl.Location = new System.Drawing.Point(13, 412);
            helpHyperlinkLabelControl.Name = "helpHyperlinkLabelControl";
            helpHyperlinkLabelControl.Size = new System.Drawing.Size(42, 20);
            helpHyperlinkLabelControl.TabIndex = 5;
            helpHyperlinkLabelControl.Text = "Help";
            helpHyperlinkLabelControl.Click += helpHyperlinkLabelControl_Click;
            // 
            // actionsTabPage
            // 
            actionsTabPage.Controls.Add(playerGroupActionsControl);
            actionsTabPage.Name = "actionsTabPage";
            actionsTabPage.Size = new System.Drawing.Size(651, 369);
            actionsTabPage.Text = "Actions";
            // 
            // playerGroupActionsControl
            // 
            playerGroupActionsControl.Dock = DockStyle.Fill;
            playerGroupActionsControl.Location = new System.Drawing.Point(0, 0);
            playerGroupActionsControl.Name = "playerGroupActionsControl";
            playerGroupActionsControl.Size = new System.Drawing.Size(651, 369);
            playerGroupActionsControl.TabIndex = 0;
            // 
            // settingsTabPage
            // 
            settingsTabPage.Controls.Add(usagesPopupContainerEdit);
            settingsTabPage.Controls.Add(separatorControl);
            settingsTabPage.Controls.Add(conditionsTableLayoutPanel);
            settingsTabPage.Controls.Add(nameLabelControl);
            settingsTabPage.Controls.Add(groupNameTextEdit);
            settingsTabPage.Name = "settingsTabPage";
            settingsTabPage.Size = new System.Drawing.Size(651, 369);
            settingsTabPage.Text = "Settings";
            // 
            // usagesPopupContainerEdit
            // 
            usagesPopupContainerEdit.Location = new System.Drawing.Point(511, 7);
            usagesPopupContainerEdit.Name = "usagesPopupContainerEdit";
            usagesPopupContainerEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            usagesPopupContainerEdit.Properties.Appearance.Options.UseBackColor = true;
            usagesPopupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            usagesPopupContainerEdit.Size = new System.Drawing.Size(126, 20);
            usagesPopupContainerEdit.TabIndex = 8;
            usagesPopupContainerEdit.Visible = false;
            usagesPopupContainerEdit.Popup += usagesPopupContainerEdit_Popup;
            // 
            // separatorControl
            // 
            separatorControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            separatorControl.Location = new System.Drawing.Point(3, 33);
            separatorControl.Name = "separatorControl";
            separatorControl.Size = new System.Drawing.Size(641, 23);
            separatorControl.TabIndex = 7;
            // 
            // conditionsTableLayoutPanel
            // 
            conditionsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            conditionsTableLayoutPanel.ColumnCount = 2;
            conditionsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            conditionsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            conditionsTableLayoutPanel.Controls.Add(autoExcludePanelControl, 1, 0);
            conditionsTableLayoutPanel.Controls.Add(autoIncludeConditionsPanelControl, 0, 0);
            conditionsTableLayoutPanel.Location = new System.Drawing.Point(3, 62);
            conditionsTableLayoutPanel.Name = "conditionsTableLayoutPanel";
            conditionsTableLayoutPanel.RowCount = 1;
            conditionsTableLayoutPanel.RowStyles.Add(new RowStyle());
            conditionsTableLayoutPanel.Size = new System.Drawing.Size(641, 301);
            conditionsTableLayoutPanel.TabIndex = 4;
            // 
            // autoExcludePanelControl
            // 
            autoExcludePanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            autoExcludePanelControl.Controls.Add(autoExcludeConditionsLabelControl);
            autoExcludePanelControl.Controls.Add(autoExcludePlayerGroupConditionsControl);
            autoExcludePanelControl.Dock = DockStyle.Fill;
            autoExcludePanelControl.Location = new System.Drawing.Point(320, 0);
            autoExcludePanelControl.Margin = new Padding(0);
            autoExcludePanelControl.Name = "autoExcludePanelControl";
            autoExcludePanelControl.Size = new System.Drawing.Size(321, 334);
            autoExcludePanelControl.TabIndex = 1;
            // 
            // autoExcludeConditionsLabelControl
            // 
            autoExcludeConditionsLabelControl.Location = new System.Drawing.Point(5, 5);
            autoExcludeConditionsLabelControl.Name = "autoExcludeConditionsLabelControl";
            autoExcludeConditionsLabelControl.Size = new System.Drawing.Size(111, 13);
            autoExcludeConditionsLabelControl.TabIndex = 0;
            autoExcludeConditionsLabelControl.Text = "Autoexclude conditions";
            // 
            // autoExcludePlayerGroupConditionsControl
            // 
            autoExcludePlayerGroupConditionsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            autoExcludePlayerGroupConditionsControl.Cursor = Cursors.Arrow;
            autoExcludePlayerGroupConditionsControl.Location = new System.Drawing.Point(4, 24);
            autoExcludePlayerGroupConditionsControl.Name = "autoExcludePlayerGroupConditionsControl";
            autoExcludePlayerGroupConditionsControl.NodeSeparatorHeight = 2;
            autoExcludePlayerGroupConditionsControl.Size = new System.Drawing.Size(310, 280);
            autoExcludePlayerGroupConditionsControl.SortFilterColumns = false;
            autoExcludePlayerGroupConditionsControl.TabIndex = 1;
            autoExcludePlayerGroupConditionsControl.Text = "filterControl1";
            // 
            // autoIncludeConditionsPanelControl
            // 
            autoIncludeConditionsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            autoIncludeConditionsPanelControl.Controls.Add(autoIncludeConditionsLabelControl);
            autoIncludeConditionsPanelControl.Controls.Add(autoIncludePlayerGroupConditionsControl);
            autoIncludeConditionsPanelControl.Dock = DockStyle.Fill;
            autoIncludeConditionsPanelControl.Location = new System.Drawing.Point(0, 0);
            autoIncludeConditionsPanelControl.Margin = new Padding(0);
            autoIncludeConditionsPanelControl.Name = "autoIncludeConditionsPanelControl";
            autoIncludeConditionsPanelControl.Size = new System.Drawing.Size(320, 334);
            autoIncludeConditionsPanelControl.TabIndex = 0;
            // 
            // autoIncludeConditionsLabelControl
            // 
            autoIncludeConditionsLabelControl.Location = new System.Drawing.Point(7, 5);
            autoIncludeConditionsLabelControl.Name = "autoIncludeConditionsLabelControl";
            autoIncludeConditionsLabelControl.Size = new System.Drawing.Size(107, 13);
            autoIncludeConditionsLabelControl.TabIndex = 0;
            autoIncludeConditionsLabelControl.Text = "Autoinclude conditions";
            // 
            // autoIncludePlayerGroupConditionsControl
            // 
            autoIncludePlayerGroupConditionsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            autoIncludePlayerGroupConditionsControl.Cursor = Cursors.Arrow;
            autoIncludePlayerGroupConditionsControl.Location = new System.Drawing.Point(7, 24);
            autoIncludePlayerGroupConditionsControl.Name = "autoIncludePlayerGroupConditionsControl";
            autoIncludePlayerGroupConditionsControl.NodeSeparatorHeight = 2;
            autoIncludePlayerGroupConditionsControl.Size = new System.Drawing.Size(309, 280);
            autoIncludePlayerGroupConditionsControl.SortFilterColumns = false;
            autoIncludePlayerGroupConditionsControl.TabIndex = 1;
            autoIncludePlayerGroupConditionsControl.Text = "filterControl1";
            // 
            // nameLabelControl
            // 
            nameLabelControl.Location = new System.Drawing.Point(10, 10);
            nameLabelControl.Name = "nameLabelControl";
            nameLabelControl.Size = new System.Drawing.Size(31, 13);
            nameLabelControl.TabIndex = 0;
            nameLabelControl.Text = "Name:";
            // 
            // groupNameTextEdit
            // 
            groupNameTextEdit.Location = new System.Drawing.Point(47, 7);
            groupNameTextEdit.Name = "groupNameTextEdit";
            groupNameTextEdit.Size = new System.Drawing.Size(217, 20);
            groupNameTextEdit.TabIndex = 1;
            groupNameTextEdit.Validated += captionTextEdit_Validated;
            // 
            // tabControl
            // 
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            tabControl.Appearance.Options.UseBackColor = true;
            tabControl.Location = new System.Drawing.Point(229, 12);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = settingsTabPage;
            tabControl.Size = new System.Drawing.Size(653, 394);
            tabControl.TabIndex = 1;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                settingsTabPage,
                actionsTabPage});
            // 
            // ManagePlayerGroupsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(889, 447);
            Controls.Add(helpHyperlinkLabelControl);
            Controls.Add(tabControl);
            Controls.Add(cancelSimpleButton);
            Controls.Add(saveSimpleButton);
            Controls.Add(groupsGroupControl);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            Name = "ManagePlayerGroupsForm";
            Text = "Manage Player Groups";
            Load += ManagePlayerGroupsForm_Load;
            ((System.ComponentModel.ISupportInitialize)groupsGroupControl).EndInit();
            groupsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dxValidationProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider).EndInit();
            actionsTabPage.ResumeLayout(false);
            settingsTabPage.ResumeLayout(false);
            settingsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)usagesPopupContainerEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl).EndInit();
            conditionsTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)autoExcludePanelControl).EndInit();
            autoExcludePanelControl.ResumeLayout(false);
            autoExcludePanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)autoIncludeConditionsPanelControl).EndInit();
            autoIncludeConditionsPanelControl.ResumeLayout(false);
            autoIncludeConditionsPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)groupNameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
