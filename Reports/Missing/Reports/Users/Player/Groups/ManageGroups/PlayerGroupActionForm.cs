/*
 * Builds in code a two-column dialog where each row pairs a caption with an editor. The user picks
 * when an action fires, its condition and its type, then the value, amount or bonus that the type
 * needs. Choosing a type shows only the rows it uses and fills them from the bean's action for
 * that type. On OK the input is checked, written into the chosen action and stored back in the
 * bean with the condition and trigger; the caller reads the bean once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// Adds or edits one action of a group: when it runs, its condition, its type and what it
    /// sends, sets or gives. Each type edits its own action of the bean's PlayerGroupTriggerActions
    /// (the template through the MessageTemplatesViewModel, the bonus through the BonusSettingsBean);
    /// OK puts the chosen type's action into the bean; the trigger of an edited action stays.
    /// </summary>
    internal class PlayerGroupActionForm : BaseForm
    {
        /// <summary>
        /// Error text shown beside the value list or the bonus editor when OK finds nothing chosen.
        /// </summary>
        private const string VALUE_REQUIRED = "Choose a value";

        private readonly PlayerGroupActionBean bean;
        private readonly ComboBoxEdit triggerTypeComboBoxEdit = new ComboBoxEdit { Name = "triggerTypeComboBoxEdit" };
        private readonly ComboBoxEdit actionTypeComboBoxEdit = new ComboBoxEdit { Name = "actionTypeComboBoxEdit" };
        private readonly ComboBoxEdit valueComboBoxEdit = new ComboBoxEdit { Name = "valueComboBoxEdit" };
        private readonly SpinEdit amountSpinEdit = new SpinEdit { Name = "amountSpinEdit" };
        private readonly BonusSettingsControl bonusSettingsControl = new BonusSettingsControl { Name = "bonusSettingsControl", Height = 80, SingleChoice = true };
        private readonly XtraConditionsControl conditionsControl = new XtraConditionsControl { Name = "conditionsControl", Height = 60 };
        private readonly DXErrorProvider dxErrorProvider = new DXErrorProvider();
        /// <summary>
        /// AddRow puts the caption in the first column and the editor in the second, so each pair
        /// fills one row.
        /// </summary>
        private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };

        public PlayerGroupActionForm(PlayerGroupActionBean bean)
        {
            this.bean = bean;
            var data = bean.PlayerGroupData;
            var okSimpleButton = new SimpleButton { Name = "okSimpleButton", Text = "OK" };
            // Its DialogResult closes the dialog as Cancel without a handler; OK instead sets
            // DialogResult itself after validation.
            var cancelSimpleButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

            Text = bean.OperationType == OperationType.Edit ? "Edit action" : "Add action";
            ClientSize = new Size(420, 310);
            // With AcceptButton set, Enter runs the same click handler as the OK button,
            // validation included.
            AcceptButton = okSimpleButton;
            CancelButton = cancelSimpleButton;
            dxErrorProvider.ContainerControl = this;
            // The first column sizes to the captions and the second takes all remaining width.
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow("When:", triggerTypeComboBoxEdit);
            AddRow("If:", conditionsControl);
            AddRow("Action:", actionTypeComboBoxEdit);
            AddRow("Value:", valueComboBoxEdit);
            AddRow("Amount:", amountSpinEdit);
            AddRow("Bonus:", bonusSettingsControl);
            // The two buttons fill the next row, OK under the captions and Cancel under the
            // editors.
            layoutPanel.Controls.Add(okSimpleButton);
            layoutPanel.Controls.Add(cancelSimpleButton);
            Controls.Add(layoutPanel);

            SetItems(triggerTypeComboBoxEdit, data.ActionTriggerTypes);
            // SendNotification is offered only when the notification feature is on, or when the
            // action being edited is already a notification and must still be shown.
            SetItems(actionTypeComboBoxEdit, data.ActionTypes.Where(pair => pair.Key != PlayerGroupActionType.SendNotification || data.PlayerNotificationEnabled
                || bean.PlayerGroupTriggerAction?.ActionType == pair.Key));
            Select(triggerTypeComboBoxEdit, bean.ActionTriggerType);
            // When editing, the trigger stays as passed in; OK still reads it from this list,
            // where it remains selected.
            triggerTypeComboBoxEdit.Enabled = bean.OperationType != OperationType.Edit;
            // The exclusion config is used for every trigger; the logic fills it with the same
            // objects as the inclusion config.
            conditionsControl.Init(data.ConditionsData, data.PlayerGroupRuleEditorConfigForExclusions);
            conditionsControl.SetConditions(bean.PlayerGroupTriggerAction?.ActionCondition);
            bonusSettingsControl.Init(bean.BonusSettingsBean);
            // The handler is attached before the first selection, so selecting the initial type
            // below already runs ShowAction and fills the value, amount and bonus rows.
            actionTypeComboBoxEdit.SelectedIndexChanged += (sender, e) => ShowAction();
            // A new action starts at the first listed type. First cannot fail here because only
            // SendNotification is ever filtered out.
            Select(actionTypeComboBoxEdit, bean.PlayerGroupTriggerAction?.ActionType ?? actionTypeComboBoxEdit.Properties.Items.Cast<ComboDictionaryItem<PlayerGroupActionType>>().First().Key);
            okSimpleButton.Click += okSimpleButton_Click;
        }

        /// <summary>
        /// Reads the selected item's key; it requires a selected item, which the constructor
        /// ensures.
        /// </summary>
        private PlayerGroupActionType ActionType => ((ComboDictionaryItem<PlayerGroupActionType>)actionTypeComboBoxEdit.EditValue).Key;

        /// <summary>
        /// The bean's action for the selected type. Only OK writes into it, so choosing a type
        /// again reloads its rows from this unchanged action.
        /// </summary>
        private BLPlayerGroupTriggerAction Action => bean.PlayerGroupTriggerActions[ActionType];

        private void AddRow(string caption, Control control)
        {
            // The label takes the control's name plus "Label" so that ShowRow can find it later;
            // the control therefore needs a Name before it is added.
            control.Dock = DockStyle.Fill;
            layoutPanel.Controls.Add(new LabelControl { Text = caption, Name = control.Name + "Label" });
            layoutPanel.Controls.Add(control);
        }

        private static void SetItems<T>(ComboBoxEdit comboBoxEdit, IEnumerable<KeyValuePair<T, string>> items)
        {
            // Typing is disabled so that only listed items can be chosen, which the casts of
            // EditValue rely on.
            comboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEdit.Properties.Items.Clear();
            comboBoxEdit.Properties.Items.AddRange(items.Select(pair => new ComboDictionaryItem<T>(pair.Key, pair.Value)).ToArray());
        }

        private static void Select<T>(ComboBoxEdit comboBoxEdit, T key)
        {
            // FindIndex gives -1 for a missing key and SelectedIndex -1 clears the selection. For
            // example, a new status action with no status leaves the value list without a
            // selection.
            comboBoxEdit.SelectedIndex = comboBoxEdit.Properties.Items.Cast<ComboDictionaryItem<T>>().ToList().FindIndex(item => Equals(item.Key, key));
        }

        /// <summary>
        /// Shows the choices of the action type with the values of its action.
        /// </summary>
        private void ShowAction()
        {
            // Null choices means the type has no value row; an empty list is still loaded so that
            // the hidden list keeps no old items.
            var choices = GetChoices(ActionType);

            SetItems(valueComboBoxEdit, choices ?? new Dictionary<BLBaseGUID, string>());
            Select(valueComboBoxEdit, GetChoice(Action));
            // Actions other than a counter reset show zero; the cast converts the stored amount to
            // the decimal the spin editor uses.
            amountSpinEdit.EditValue = (decimal)((Action as BLResetCpCountersPlayerGroupTriggerAction)?.Amount ?? 0);
            ShowRow(valueComboBoxEdit, choices != null);
            ShowRow(amountSpinEdit, ActionType == PlayerGroupActionType.ResetCpCounters);
            ShowRow(bonusSettingsControl, ActionType == PlayerGroupActionType.GiveBonus);
        }

        private void ShowRow(Control control, bool visible)
        {
            control.Visible = visible;
            layoutPanel.Controls[control.Name + "Label"].Visible = visible;
        }

        /// <summary>
        /// Returns the values a type picks from: template keys and texts for notifications, player
        /// statuses for status changes, fetched group names for include and exclude, and null for
        /// bonus and counter reset, which have their own rows.
        /// </summary>
        private IReadOnlyDictionary<BLBaseGUID, string> GetChoices(PlayerGroupActionType actionType)
        {
            var data = bean.PlayerGroupData;
            switch (actionType)
            {
                case PlayerGroupActionType.SendNotification:
                    return bean.MessageTemplatesViewModel.Templates.ToDictionary(template => template.Key, template => template.Value);
                case PlayerGroupActionType.ChangePlayerStatus:
                    return data.PlayerStatuses;
                case PlayerGroupActionType.GiveBonus:
                case PlayerGroupActionType.ResetCpCounters:
                    return null;
                default:
                    return bean.PlayerGroupNames.ToDictionary(pair => pair.Key, pair => pair.Value.Name);
            }
        }

        private BLBaseGUID GetChoice(BLPlayerGroupTriggerAction action)
        {
            switch (action)
            {
                case BLNotificationPlayerGroupTriggerAction _:
                    // A notification's template is read from the view model, which the logic
                    // seeded with the edited action's template, not from the action itself.
                    return bean.MessageTemplatesViewModel.SelectedTemplate?.Key;
                case BLSetStatusPlayerGroupTriggerAction setStatus:
                    return setStatus.PlayerStatus;
                case BLPlayerGroupPlayerGroupTriggerAction playerGroupAction:
                    return playerGroupAction.Group?.Id;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes the chosen value into the action; a bonus action takes the one checked bonus.
        /// </summary>
        private void SetValue(BLPlayerGroupTriggerAction action, BLBaseGUID choice)
        {
            switch (action)
            {
                case BLNotificationPlayerGroupTriggerAction notification:
                    // First throws if the key is missing, but the choice comes from a list built
                    // from these same templates.
                    bean.MessageTemplatesViewModel.SelectedTemplate = bean.MessageTemplatesViewModel.Templates.First(template => Equals(template.Key, choice));
                    notification.EmailTemplateGuid = bean.MessageTemplatesViewModel.SelectedTemplate.Key;
                    break;
                case BLSetStatusPlayerGroupTriggerAction setStatus:
                    setStatus.PlayerStatus = choice;
                    break;
                case BLGiveBonusPlayerGroupTriggerAction giveBonus:
                    // Takes the bonus editor's first setting, or null when there is none; OK has
                    // already required at least one.
                    giveBonus.BonusesSetting = bean.BonusSettingsBean.BonusSettings.FirstOrDefault();
                    break;
                case BLPlayerGroupPlayerGroupTriggerAction playerGroupAction:
                    // The indexer throws for an unknown key, but the value list offered only keys
                    // of this dictionary.
                    playerGroupAction.Group = bean.PlayerGroupNames[choice];
                    break;
                case BLResetCpCountersPlayerGroupTriggerAction resetCpCounters:
                    // A null value counts as zero. The cast truncates toward zero, so 12.7 becomes
                    // 12, and it throws OverflowException beyond the int range.
                    resetCpCounters.Amount = (int)Convert.ToDecimal(amountSpinEdit.EditValue ?? 0m);
                    break;
            }
        }

        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            // Null when no value is selected.
            var choice = (valueComboBoxEdit.EditValue as ComboDictionaryItem<BLBaseGUID>)?.Key;
            // The bonus control is saved before the check, so BonusSettings holds what is on
            // screen.
            bonusSettingsControl.Save();
            // A bonus action needs at least one setting, a counter reset needs nothing here, and
            // every other type needs a chosen value.
            var missing = ActionType == PlayerGroupActionType.GiveBonus ? bean.BonusSettingsBean.BonusSettings.Count == 0
                : choice == null && ActionType != PlayerGroupActionType.ResetCpCounters;
            // The error is placed on the editor that was checked; null clears it once the input is
            // valid.
            dxErrorProvider.SetError(ActionType == PlayerGroupActionType.GiveBonus ? (Control)bonusSettingsControl : valueComboBoxEdit, missing ? VALUE_REQUIRED : null);
            // Conditions are parsed only after the value check passes; a condition that fails to
            // parse keeps the dialog open with nothing written.
            if (missing || !conditionsControl.GetConditions(out string conditions))
            {
                return;
            }

            // Only at this point is the chosen type's action changed. It then replaces the bean's
            // action, so picking another type turns the result into a different action.
            SetValue(Action, choice);
            bean.PlayerGroupTriggerAction = Action;
            bean.PlayerGroupTriggerAction.ActionCondition = conditions;
            bean.ActionTriggerType = ((ComboDictionaryItem<PlayerGroupActionTriggerType>)triggerTypeComboBoxEdit.EditValue).Key;
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
