/*
 * A trigger action that resets current CP counters to Amount, which maps to the transport's
 * compPoints field. Cloning goes through the public copy constructor, and equality compares Amount
 * besides the shared condition.
 */
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	class BLResetCpCountersPlayerGroupTriggerAction : BLPlayerGroupTriggerAction
	{
		public BLResetCpCountersPlayerGroupTriggerAction()
		{
		}

		public BLResetCpCountersPlayerGroupTriggerAction(TResetCurrentCpCountersTriggerAction action)
			: base(action)
		{
			Amount = action.compPoints;
		}

		/// <summary>
		/// Copies only Amount, so calling this directly rather than through the base Clone gives a
		/// copy without the action condition.
		/// </summary>
		public BLResetCpCountersPlayerGroupTriggerAction(BLResetCpCountersPlayerGroupTriggerAction other)
		{
			Amount = other.Amount;
		}

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.ResetCpCounters; }
		}

		public int Amount { get; set; }

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			return new TResetCurrentCpCountersTriggerAction
			{
				compPoints = Amount
			};
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			return new BLResetCpCountersPlayerGroupTriggerAction(this);
		}

		protected override bool Equals(BLPlayerGroupTriggerAction action)
		{
			var resetCpPlayerGroupTriggerAction = (BLResetCpCountersPlayerGroupTriggerAction)action;
			return (Amount == resetCpPlayerGroupTriggerAction.Amount);
		}
	}
}
