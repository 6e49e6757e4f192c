/*
 * A trigger action that sends a notification using one email template, identified by GUID, and
 * tracks whether that template was deleted. The deleted flag comes from the transport and is
 * cleared whenever a non-null GUID is assigned through the property. The outgoing transport
 * carries only the GUID, not the flag.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	internal class BLNotificationPlayerGroupTriggerAction : BLPlayerGroupTriggerAction
	{
		private BLBaseGUID emailTemplateGuid;

		public BLNotificationPlayerGroupTriggerAction()
		{
		}

		public BLNotificationPlayerGroupTriggerAction(TNotificationPlayerGroupTriggerAction playerGroupTriggerAction)
			: base(playerGroupTriggerAction)
		{
			emailTemplateGuid = TLConverterBase.GetBaseGUID(playerGroupTriggerAction.emailTemplateGuid);
			EmailTemplateDeleted = playerGroupTriggerAction.emailTemplateDeleted;
		}

		public BLBaseGUID EmailTemplateGuid
		{
			get { return emailTemplateGuid; }
			set
			{
				emailTemplateGuid = value;
				// Choosing a template clears the deleted mark; assigning null leaves the flag as
				// it was.
				if (!(emailTemplateGuid is null))
				{
					EmailTemplateDeleted = false;
				}
			}
		}

		public bool EmailTemplateDeleted { get; private set; }

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.SendNotification; }
		}

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			return new TNotificationPlayerGroupTriggerAction
			{
				emailTemplateGuid = TLConverter.PrepareGuid(emailTemplateGuid)
			};
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			// Writes the private field rather than the property, so the setter does not reset the
			// copied deleted flag.
			var newAction = new BLNotificationPlayerGroupTriggerAction();
			newAction.EmailTemplateDeleted = EmailTemplateDeleted;
			if (!(emailTemplateGuid is null))
			{
				newAction.emailTemplateGuid = new BLBaseGUID(emailTemplateGuid);
			}
			return newAction;
		}

		protected override bool Equals(BLPlayerGroupTriggerAction action)
		{
			var notificationPlayerGroupTriggerAction = (BLNotificationPlayerGroupTriggerAction)action;
			// Resolves to the static object.Equals, so two null GUIDs count as equal; the deleted
			// flag takes no part in the comparison.
			return
				Equals(notificationPlayerGroupTriggerAction.emailTemplateGuid, emailTemplateGuid) &&
				Equals(notificationPlayerGroupTriggerAction.emailTemplateGuid, emailTemplateGuid);
		}

		public const string DELETED_TEMPLATE_ERROR = "'Send notification' action uses deleted email template";
	}
}
