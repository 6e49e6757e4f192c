/*
 * Holds lookup tables and settings shared by the player group action editors as plain settable
 * properties. PlayerGroupActionDescription reads the exclusion config, condition data, player
 * statuses, email templates and bonus settings data from it.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using System.Collections.ObjectModel;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
	class PlayerGroupData
	{
		/// <summary>
		/// Exclusion and inclusion configs are kept separately; PlayerGroupActionDescription uses
		/// only the exclusion one to describe action conditions.
		/// </summary>
		public IDictionary<string, BLConditionObject> PlayerGroupRuleEditorConfigForExclusions { get; set; }
		public IDictionary<string, BLConditionObject> PlayerGroupRuleEditorConfigForInclusions { get; set; }
		public ConditionsData ConditionsData { get; set; }
		public IReadOnlyDictionary<BLBaseGUID, string> PlayerStatuses { get; set; }
		/// <summary>
		/// A collection rather than a dictionary, so a lookup by GUID scans it, as Single does in
		/// PlayerGroupActionDescription.
		/// </summary>
		public ObservableCollection<GuidItemViewModel> EmailTemplates { get; set; }
		public BonusSettingsData BonusSettingsData { get; set; }
		public IReadOnlyDictionary<PlayerGroupActionTriggerType, string> ActionTriggerTypes { get; set; }
		public IReadOnlyDictionary<PlayerGroupActionType, string> ActionTypes { get; set; }
		public IReadOnlyList<BLBaseGUID> BonusTypes { get; set; }
		public bool PlayerNotificationEnabled { get; set; }
		public IReadOnlyDictionary<BLBaseGUID, string> UsageTypes { get; set; }
	}
}
