/*
 * A trigger action that excludes players from a target group. Holding, cloning and comparing that
 * group happen in BLPlayerGroupPlayerGroupTriggerAction, so this class only supplies its action
 * type and the matching transport and copy types.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	class BLExcludeFromGroupPlayerGroupTriggerAction : BLPlayerGroupPlayerGroupTriggerAction
	{
		public BLExcludeFromGroupPlayerGroupTriggerAction()
		{
		}

		public BLExcludeFromGroupPlayerGroupTriggerAction(TExcludeFromGroupPlayerGroupTriggerAction transport, IServer server)
			: base(transport, transport.group, server)
		{
		}

		private BLExcludeFromGroupPlayerGroupTriggerAction(BLPlayerGroupPlayerGroupTriggerAction other)
			: base(other)
		{
		}

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.ExcludeFromGroup; }
		}

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			// Only the group is set here; the base CreateTransport adds the action condition
			// afterwards.
			return new TExcludeFromGroupPlayerGroupTriggerAction
			{
				group = Group.CreateTransport()
			};
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			return new BLExcludeFromGroupPlayerGroupTriggerAction(this);
		}
	}
}
