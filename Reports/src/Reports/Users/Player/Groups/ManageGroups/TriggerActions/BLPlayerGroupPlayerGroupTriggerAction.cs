/*
 * The base for trigger actions that target another player group. It holds that group as a
 * BLPlayerGroupName, built from transport data or cloned from another action, and compares actions
 * by that group.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	abstract class BLPlayerGroupPlayerGroupTriggerAction : BLPlayerGroupTriggerAction
	{
		protected BLPlayerGroupPlayerGroupTriggerAction()
		{
		}

		protected BLPlayerGroupPlayerGroupTriggerAction(TPlayerGroupTriggerAction transport, TPlayerGroupName group, IServer server)
			: base(transport)
		{
			Group = new BLPlayerGroupName(group, server);
		}

		/// <summary>
		/// This constructor copies only the group; the base Clone copies the action condition
		/// afterwards.
		/// </summary>
		protected BLPlayerGroupPlayerGroupTriggerAction(BLPlayerGroupPlayerGroupTriggerAction other)
		{
			Group = other.Group.Clone();
		}

		public BLPlayerGroupName Group
		{
			get;
			set;
		}

		protected override bool Equals(BLPlayerGroupTriggerAction action)
		{
			return ((BLPlayerGroupPlayerGroupTriggerAction)action).Group.Equals(Group);
		}
	}
}
