/*
 * A trigger action that changes a player's status to the one identified by a GUID. The GUID is
 * converted from the transport on load and prepared back into it on save, and a clone gets a new
 * BLBaseGUID built from the current one.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	class BLSetStatusPlayerGroupTriggerAction : BLPlayerGroupTriggerAction
	{
		private BLBaseGUID playerStatus;

		public BLSetStatusPlayerGroupTriggerAction()
		{
		}

		public BLSetStatusPlayerGroupTriggerAction(TSetStatusPlayerGroupTriggerAction playerGroupTriggerAction)
			: base(playerGroupTriggerAction)
		{
			playerStatus = TLConverterBase.GetBaseGUID(playerGroupTriggerAction.playerStatus);
		}

		public BLBaseGUID PlayerStatus
		{
			get { return playerStatus; }
			set { playerStatus = value; }
		}

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.ChangePlayerStatus; }
		}

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			return new TSetStatusPlayerGroupTriggerAction
			{
				playerStatus = TLConverter.PrepareGuid(playerStatus)
			};
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			return new BLSetStatusPlayerGroupTriggerAction
			{
				playerStatus = new BLBaseGUID(playerStatus)
			};
		}

		protected override bool Equals(BLPlayerGroupTriggerAction action)
		{
			// Calls Equals on the other action's GUID, so that action must have a non-null status
			// or this throws NullReferenceException.
			return ((BLSetStatusPlayerGroupTriggerAction)action).playerStatus.Equals(playerStatus);
		}
	}
}
