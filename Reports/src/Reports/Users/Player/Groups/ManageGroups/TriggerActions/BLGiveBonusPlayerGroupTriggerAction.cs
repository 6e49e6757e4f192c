/*
 * A trigger action that gives a bonus and holds one bonus setting. Reading from a transport keeps
 * only the first converted setting, and writing wraps that setting back into a one-element array.
 * Cloning and comparison go through the setting's own Clone and Equals.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
	class BLGiveBonusPlayerGroupTriggerAction : BLPlayerGroupTriggerAction
	{
		public BLGiveBonusPlayerGroupTriggerAction()
		{
		}

		public BLGiveBonusPlayerGroupTriggerAction(TGiveBonusPlayerGroupTriggerAction playerGroupTriggerAction, IServer server)
			: base(playerGroupTriggerAction)
		{
			var bonusesSettings = BonusSettingsTransportConverter.GetSettings(playerGroupTriggerAction.bonusesSettings, server);
			// FirstOrDefault leaves BonusesSetting null when the transport has no settings, and
			// any settings after the first are dropped.
			BonusesSetting = bonusesSettings.FirstOrDefault();
		}

		public BLBaseBonusSetting BonusesSetting { get; set; }

		public override PlayerGroupActionType ActionType
		{
			get { return PlayerGroupActionType.GiveBonus; }
		}

		protected override TPlayerGroupTriggerAction CreatePlayerGroupTriggerActionTransport()
		{
			var transport = new TGiveBonusPlayerGroupTriggerAction();
			// BonusesSetting must be set here; if it is null, this throws.
			transport.bonusesSettings = new TAbstractBonusSetting[] { BonusesSetting.CreateTransport() };
			return transport;
		}

		protected override BLPlayerGroupTriggerAction CreatePlayerGroupTriggerAction()
		{
			return new BLGiveBonusPlayerGroupTriggerAction { BonusesSetting = BonusesSetting.Clone() };
		}

		protected override bool Equals(BLPlayerGroupTriggerAction action)
		{
			// The base Equals calls this only after matching runtime types, so the cast succeeds.
			return ((BLGiveBonusPlayerGroupTriggerAction)action).BonusesSetting.Equals(BonusesSetting);
		}
	}
}
