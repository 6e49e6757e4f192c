/*
 * The abstract base for the player group trigger actions, owning the shared action condition text.
 * CreateTransport, Clone and Equals each ask the subclass for its type-specific part, then add or
 * check the condition here, so subclasses leave the condition to this class.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	abstract class BLPlayerGroupTriggerAction : ITransportable<TPlayerGroupTriggerAction>, ICloneable<BLPlayerGroupTriggerAction>
	{
		public abstract PlayerGroupActionType ActionType { get; }

		private string actionCondition;

		protected abstract TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport();

		protected abstract BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction();

		protected abstract bool Equals(BLPlayerGroupTriggerAction action);

		protected BLPlayerGroupTriggerAction()
		{
		}

		protected BLPlayerGroupTriggerAction(TPlayerGroupTriggerAction playerGroupTriggerAction)
		{
			// Condition text from a transport is normalized by ConditionsUtils.Format on load,
			// while the setter and CreateTransport pass it through unchanged.
			actionCondition = ConditionsUtils.Format(playerGroupTriggerAction.actionCondition);
		}

		public string ActionCondition
		{
			get { return actionCondition; }
			set { actionCondition = value; }
		}

		public TPlayerGroupTriggerAction CreateTransport()
		{
			var transport = CreatePlayerGroupTriggerActionTransport();
			transport.actionCondition = actionCondition;
			return transport;
		}

		public virtual BLPlayerGroupTriggerAction Clone()
		{
			var copy = CreatePlayerGroupTriggerAction();
			copy.actionCondition = actionCondition;
			return copy;
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// An exact runtime type match lets the protected Equals overrides cast their argument
			// without checking its type.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var playerGroupAction = (BLPlayerGroupTriggerAction)obj;
			return playerGroupAction.ActionCondition == ActionCondition && Equals(playerGroupAction);
		}

		public override string ToString()
		{
			// Returns only the condition, which is null for an action made with the parameterless
			// constructor and never assigned one.
			return actionCondition;
		}
	}
}
