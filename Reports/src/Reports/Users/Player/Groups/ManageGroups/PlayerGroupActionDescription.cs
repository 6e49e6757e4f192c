/*
 * Builds a readable text for one player group trigger action once, in the constructor, and returns
 * it from ToString. The text may start with an IF clause that ConditionsDescription renders from
 * the exclusion rule editor config and the condition data. A line for the action type follows, and
 * its wording takes names from the lookup tables in PlayerGroupData. A deleted email template or a
 * deleted target group is wrapped in <s> and </s> tags.
 */
using System;
using System.Linq;
using System.Text;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
	class PlayerGroupActionDescription
	{
		private readonly PlayerGroupData playerGroupData;
		private string description;

		/// <summary>
		/// The description is built right away, so a missing lookup entry or an unknown action type
		/// throws from this constructor rather than from ToString.
		/// </summary>
		public PlayerGroupActionDescription(PlayerGroupActionTriggerType actionTriggerType,
			BLPlayerGroupTriggerAction playerGroupTriggerAction, PlayerGroupData playerGroupData)
		{
			PlayerGroupTriggerAction = playerGroupTriggerAction;
			this.playerGroupData = playerGroupData;
			ActionTriggerType = actionTriggerType;
			SetDescription();
		}

		public BLPlayerGroupTriggerAction PlayerGroupTriggerAction { get; }

		public PlayerGroupActionTriggerType ActionTriggerType { get; }

		private void SetDescription()
		{
			var sb = new StringBuilder();

			if (!string.IsNullOrEmpty(PlayerGroupTriggerAction.ActionCondition))
			{
				sb.Append("IF ");
				var conditionsDescription = new ConditionsDescription(playerGroupData.PlayerGroupRuleEditorConfigForExclusions, playerGroupData.ConditionsData);
				sb.AppendLine(conditionsDescription.GetDescription(PlayerGroupTriggerAction.ActionCondition, "\t"));
			}

			// Indents the action under the IF clause only when that clause was written. For
			// example, a condition gives "IF <condition text>" on one line and two tabs plus "Send
			// notification ..." on the next. With no condition, the action line stands alone.
			if (sb.Length > 0)
			{
				sb.Append("\t\t");
			}

			var type = PlayerGroupTriggerAction.ActionType;
			switch (type)
			{
				case PlayerGroupActionType.SendNotification:
					var notificationPlayerGroupTriggerAction = (BLNotificationPlayerGroupTriggerAction)PlayerGroupTriggerAction;
					var deleted = notificationPlayerGroupTriggerAction.EmailTemplateDeleted;
					if (deleted)
					{
						sb.Append("<s>");
					}

					// Single throws unless exactly one template entry matches the GUID, so the
					// template list must contain the action's template whenever it is not marked
					// deleted.
					var name = deleted
						? "DELETED"
						: playerGroupData.EmailTemplates.Single(item => item.Key.Equals(notificationPlayerGroupTriggerAction.EmailTemplateGuid))
							.Value;
					sb.AppendLine($"Send notification (Email template = {name})");

					if (deleted)
					{
						sb.Append("</s>");
					}
					break;
				case PlayerGroupActionType.ChangePlayerStatus:
					var setStatusPlayerGroupTriggerAction = (BLSetStatusPlayerGroupTriggerAction)PlayerGroupTriggerAction;
					// The indexer throws KeyNotFoundException if the status GUID is missing from
					// PlayerStatuses.
					var statusValue = playerGroupData.PlayerStatuses[setStatusPlayerGroupTriggerAction.PlayerStatus];
					sb.AppendLine($"Change player status to {statusValue}");
					break;
				case PlayerGroupActionType.GiveBonus:
					var bonusSetting = new BonusSettingDescription(((BLGiveBonusPlayerGroupTriggerAction)PlayerGroupTriggerAction).BonusesSetting, playerGroupData.BonusSettingsData);
					sb.AppendLine(bonusSetting.ToString());
					break;
				case PlayerGroupActionType.IncludeToGroup:
				case PlayerGroupActionType.ExcludeFromGroup:
					// Include and exclude actions both carry a
					// BLPlayerGroupPlayerGroupTriggerAction; only the leading wording differs.
					var playerGroupPlayerGroupTriggerAction = (BLPlayerGroupPlayerGroupTriggerAction)PlayerGroupTriggerAction;
					bool isDeleted = playerGroupPlayerGroupTriggerAction.Group.Status == PlayerGroupStatus.Deleted;
					if (isDeleted)
					{
						sb.Append("<s>");
					}

					// This branch is built with Append, so it leaves no trailing newline.
					sb.Append(type == PlayerGroupActionType.IncludeToGroup ? "Include to " : "Exclude from ");
					sb.Append(playerGroupPlayerGroupTriggerAction.Group.Name);

					if (isDeleted)
					{
						sb.Append("</s>");
					}
					break;
				case PlayerGroupActionType.ResetCpCounters:
					var resetCpPlayerGroupTriggerAction =
						(BLResetCpCountersPlayerGroupTriggerAction)PlayerGroupTriggerAction;
					sb.AppendLine($"Reset current CP counters to {resetCpPlayerGroupTriggerAction.Amount}");
					break;
				default:
					// Any action type without a case above makes construction fail.
					throw new TorsatraException($"Unsupported player group action type: {type}");
			}

			description = sb.ToString();
		}

		public override string ToString()
		{
			return description;
		}
	}
}
