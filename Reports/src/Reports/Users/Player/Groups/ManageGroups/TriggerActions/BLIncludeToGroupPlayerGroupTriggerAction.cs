/*
 * A trigger action that includes players into a target group. It shares its group handling with
 * the exclude action through BLPlayerGroupPlayerGroupTriggerAction and differs only in action type
 * and transport class.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	class BLIncludeToGroupPlayerGroupTriggerAction : BLPlayerGroupPlayerGroupTriggerAction
	{
		public BLIncludeToGroupPlayerGroupTriggerAction()
		{
		}

		public BLIncludeToGroupPlayerGroupTriggerAction(TIncludeToGroupPlayerGroupTriggerAction transport, IServer server)
			: base(transport, transport.group, server)
		{
		}

		private BLIncludeToGroupPlayerGroupTriggerAction(BLPlayerGroupPlayerGroupTriggerAction other)
			: base(other)
		{
		}

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.IncludeToGroup; }
		}

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			return new TIncludeToGroupPlayerGroupTriggerAction
			{
				group = Group.CreateTransport()
			};
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			// Copies through the private copy constructor, which clones the group; the base Clone
			// then copies the action condition.
			return new BLIncludeToGroupPlayerGroupTriggerAction(this);
		}
	}
}
