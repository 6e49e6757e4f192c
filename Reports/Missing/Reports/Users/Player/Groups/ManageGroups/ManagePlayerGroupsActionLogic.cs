/*
 * Runs the player-groups window. It shows the form at once, then fetches all groups and all usages
 * from the server, attaches to each group the usages that point at it, and hands the groups, the
 * preselected group and the lookup data to the shared bean. The bean works in both directions: the
 * form calls back Save, OpenUsage, AddAction and EditAction, and this class answers through the
 * bean's OnLoad, OnSave, OnLoadUsages, OnAddAction and OnEditAction delegates. loadedPlayerGroups
 * holds the list as fetched. Save compares it with the bean's list to find deletions, and
 * EditAction offers its groups as targets.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.Usages;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// Opens the groups form, loads the groups with their usages, edits actions in the action
    /// window and saves the groups: the removed ones are deleted, the others set one by one.
    /// Names come from the session dictionaries DYID_PLAYER_STATUSES, DYID_EMAIL_TEMPLATES,
    /// DYID_BONUS_SETTING_TYPES, DYID_PLAYER_GROUP_USAGE_TYPES and DYID_PLAYER_GROUP_CONDITION_FIELDS
    /// (condition field name: caption).
    /// </summary>
    internal class ManagePlayerGroupsActionLogic
    {
        /// <summary>
        /// Group to select after loading; it may be null, which the ?. in Call allows for.
        /// </summary>
        private readonly BLBaseGUID playerGroupId;
        private readonly IController controller;
        private readonly IServer server;
        private readonly ManagePlayerGroupsBean bean;
        /// <summary>
        /// Groups exactly as fetched. The list stays empty until a load succeeds, so a Save before
        /// that deletes nothing and EditAction offers no target groups.
        /// </summary>
        private IReadOnlyList<BLPlayerGroup> loadedPlayerGroups = new BLPlayerGroup[0];

        public ManagePlayerGroupsActionLogic(BLBaseGUID playerGroupId, IController controller, IServer server)
        {
            this.playerGroupId = playerGroupId;
            this.controller = controller;
            this.server = server;
            // The bean is built once and its delegates point back at this instance. AddAction
            // reuses EditAction with no action, so a new action starts with an inclusion trigger
            // and opens in create mode.
            bean = new ManagePlayerGroupsBean
            {
                Save = Save,
                OpenUsage = OpenUsage,
                AddAction = owner => EditAction(null, PlayerGroupActionTriggerType.Inclusion, owner),
                EditAction = EditAction,
                WebDocPageUrl = new WebDocPageUrl(server.Url)
            };
        }

        public async Task Call()
        {
            // The form is shown non-modally before any data arrives, so it works with an empty
            // bean until OnLoad fires.
            new ManagePlayerGroupsForm(bean).Show();

            var groups = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUPS, server, typeof(BLPlayerGroup));
            var usages = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUP_USAGES, server, typeof(BLPlayerGroupUsage));

            // The groups are kept only when both loads succeed; otherwise loadedPlayerGroups and
            // the bean's lists stay as they were and only OnLoad(false) is sent.
            if (groups.IsLoaded && usages.IsLoaded)
            {
                loadedPlayerGroups = groups.Objects.Cast<BLPlayerGroup>().ToList();
                foreach (var playerGroup in loadedPlayerGroups)
                {
                    playerGroup.Usages = GetUsages(usages, playerGroup);
                }

                // The bean gets its own list, so the form's additions and removals leave
                // loadedPlayerGroups untouched; Save depends on this to find deleted groups.
                bean.PlayerGroups = loadedPlayerGroups.ToList();
                // FirstOrDefault leaves the selection null when no fetched group has the requested
                // id.
                bean.SelectedPlayerGroup = loadedPlayerGroups.FirstOrDefault(playerGroup => playerGroup.Guid.Value == playerGroupId?.Value);
                bean.PlayerGroupData = GetPlayerGroupData();
            }

            bean.OnLoad?.Invoke(groups.IsLoaded && usages.IsLoaded);
        }

        private PlayerGroupData GetPlayerGroupData()
        {
            var sessionData = SessionDataCache.Instance[server];
            var dictionaries = sessionData.Dictionaries;
            // Each condition field becomes a BLConditionObject keyed by the raw key value. This
            // one dictionary serves both the inclusion and the exclusion rule editors, so they
            // share the same objects.
            var conditionObjects = dictionaries.GetDictionary("DYID_PLAYER_GROUP_CONDITION_FIELDS").ToDictionary(pair => pair.Key.Value, pair => new BLConditionObject(pair.Value));
            var bonusTypes = dictionaries.GetDictionary("DYID_BONUS_SETTING_TYPES");

            return new PlayerGroupData
            {
                PlayerGroupRuleEditorConfigForInclusions = conditionObjects,
                PlayerGroupRuleEditorConfigForExclusions = conditionObjects,
                ConditionsData = new ConditionsData(),
                PlayerStatuses = dictionaries.GetDictionary("DYID_PLAYER_STATUSES"),
                EmailTemplates = new ObservableCollection<GuidItemViewModel>(dictionaries.GetDictionary("DYID_EMAIL_TEMPLATES").Select(pair => new GuidItemViewModel(pair.Key, pair.Value, true, true))),
                BonusSettingsData = new BonusSettingsData(bonusTypes),
                ActionTriggerTypes = new Dictionary<PlayerGroupActionTriggerType, string>
                {
                    { PlayerGroupActionTriggerType.Inclusion, "When a player is included" },
                    { PlayerGroupActionTriggerType.Exclusion, "When a player is excluded" }
                },
                ActionTypes = new Dictionary<PlayerGroupActionType, string>
                {
                    { PlayerGroupActionType.SendNotification, "Send notification" },
                    { PlayerGroupActionType.ChangePlayerStatus, "Change player status" },
                    { PlayerGroupActionType.GiveBonus, "Give bonus" },
                    { PlayerGroupActionType.IncludeToGroup, "Include to group" },
                    { PlayerGroupActionType.ExcludeFromGroup, "Exclude from group" },
                    { PlayerGroupActionType.ResetCpCounters, "Reset current CP counters" }
                },
                BonusTypes = bonusTypes.Keys.ToList(),
                PlayerNotificationEnabled = sessionData.Features.Contains(FeatureKeys.PLAYER_NOTIFICATION),
                UsageTypes = dictionaries.GetDictionary("DYID_PLAYER_GROUP_USAGE_TYPES")
            };
        }

        /// <summary>
        /// Keeps the usages whose PlayerGroup equals the base of the group's Guid. Each call scans
        /// the whole usage list, so Call makes one full pass per group.
        /// </summary>
        private static IReadOnlyList<BLPlayerGroupUsage> GetUsages(AsyncCallEventArgs usages, BLPlayerGroup playerGroup)
        {
            return usages.Objects.Cast<BLPlayerGroupUsage>().Where(usage => Equals(usage.PlayerGroup, playerGroup.Guid?.GetBase())).ToList();
        }

        /// <summary>
        /// Deletes first, then writes every remaining group; OnSave receives true only if every
        /// request loaded. Example: fetched A, B, C and the bean now holds A, C, D, so B is deleted
        /// in one call and then A, C and D are set in that order.
        /// </summary>
        private async void Save()
        {
            // Except uses the groups' own equality, so a group counts as deleted when no equal
            // object remains in the bean's list; an empty result skips the delete call.
            var deleted = loadedPlayerGroups.Except(bean.PlayerGroups).ToList();
            var saved = deleted.Count == 0 || (await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.DELETE_PLAYER_GROUPS, server,
                new object[] { TLConverter.PrepareGUIDArray(deleted) })).IsLoaded;

            foreach (var playerGroup in bean.PlayerGroups)
            {
                // Because && short-circuits before the await, once one request fails the remaining
                // groups are not sent.
                saved = saved && (await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_PLAYER_GROUP, server, playerGroup.CreateTransport())).IsLoaded;
            }

            bean.OnSave?.Invoke(saved);
        }

        /// <summary>
        /// Opens the usage's object, then reads the group's usages again.
        /// </summary>
        private async void OpenUsage(BLPlayerGroup playerGroup, BLPlayerGroupUsage usage, IWin32Window owner)
        {
            controller.OpenObject(usage, false);

            // All usages are fetched again and filtered to this group. On failure the group keeps
            // its old usages, and OnLoadUsages receives those together with false.
            var usages = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUP_USAGES, server, typeof(BLPlayerGroupUsage));
            if (usages.IsLoaded)
            {
                playerGroup.Usages = GetUsages(usages, playerGroup);
            }

            bean.OnLoadUsages?.Invoke(usages.IsLoaded, playerGroup.Usages);
        }

        /// <summary>
        /// Edits a copy of the action in the action window, beside a new action of each other type;
        /// its target groups are the saved groups.
        /// </summary>
        private void EditAction(BLPlayerGroupTriggerAction action, PlayerGroupActionTriggerType actionTriggerType, IWin32Window owner)
        {
            var data = bean.PlayerGroupData;
            // One action per listed type: a clone of the passed action for its own type and a new
            // action for every other type. The form therefore works on these objects rather than
            // on the action passed in.
            var actions = data.ActionTypes.Keys.ToDictionary(type => type, type => action?.ActionType == type ? action.Clone() : CreateAction(type));
            // This is the clone when a bonus action is edited, and a new action otherwise; its
            // setting, if any, seeds the bonus editor below.
            var bonusSetting = (actions[PlayerGroupActionType.GiveBonus] as BLGiveBonusPlayerGroupTriggerAction)?.BonusesSetting;
            // OperationType is Create only for a null action, and the same test chooses
            // OnAddAction over OnEditAction at the end. PlayerGroupNames is keyed by each fetched
            // group's Guid base, and ToDictionary throws if two groups share one.
            var actionBean = new PlayerGroupActionBean
            {
                PlayerGroupData = data,
                PlayerGroupTriggerActions = actions,
                BonusSettingsBean = new BonusSettingsBean { BonusTypes = data.BonusTypes.ToDictionary(type => type, type => data.BonusSettingsData.BonusTypes[type]) },
                MessageTemplatesViewModel = new MessageTemplatesViewModel(data.EmailTemplates, (action as BLNotificationPlayerGroupTriggerAction)?.EmailTemplateGuid),
                PlayerGroupTriggerAction = action,
                ActionTriggerType = actionTriggerType,
                OperationType = action == null ? OperationType.Create : OperationType.Edit,
                PlayerGroupNames = loadedPlayerGroups.ToDictionary(playerGroup => playerGroup.Guid.GetBase(), playerGroup => new BLPlayerGroupName(playerGroup.Guid.GetBase(), playerGroup.Name))
            };

            // A null setting becomes an empty array, so the bonus editor always receives a list of
            // at most one setting.
            actionBean.BonusSettingsBean.SetBonusSettings(bonusSetting == null ? new BLBaseBonusSetting[0] : new[] { bonusSetting });

            // ShowDialog blocks until the form closes and the using block disposes it; any result
            // other than OK returns without a callback.
            using (var form = new PlayerGroupActionForm(actionBean))
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }
            }

            (action == null ? bean.OnAddAction : bean.OnEditAction)?.Invoke(actionBean.ActionTriggerType, actionBean.PlayerGroupTriggerAction);
        }

        /// <summary>
        /// Maps an action type to a new empty action. Any type without its own case,
        /// ResetCpCounters among them, gets a reset-counters action.
        /// </summary>
        private static BLPlayerGroupTriggerAction CreateAction(PlayerGroupActionType actionType)
        {
            switch (actionType)
            {
                case PlayerGroupActionType.SendNotification:
                    return new BLNotificationPlayerGroupTriggerAction();
                case PlayerGroupActionType.ChangePlayerStatus:
                    return new BLSetStatusPlayerGroupTriggerAction();
                case PlayerGroupActionType.GiveBonus:
                    return new BLGiveBonusPlayerGroupTriggerAction();
                case PlayerGroupActionType.IncludeToGroup:
                    return new BLIncludeToGroupPlayerGroupTriggerAction();
                case PlayerGroupActionType.ExcludeFromGroup:
                    return new BLExcludeFromGroupPlayerGroupTriggerAction();
                default:
                    return new BLResetCpCountersPlayerGroupTriggerAction();
            }
        }
    }
}
