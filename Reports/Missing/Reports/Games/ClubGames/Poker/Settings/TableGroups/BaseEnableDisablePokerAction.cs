using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// Enables or disables the selected table group (boost pool or tables, as given); only a
    /// group in the other state can be switched. The changed row reaches the open report.
    /// </summary>
    internal abstract class BaseEnableDisablePokerAction : SingleSelectionAction
    {
        private readonly bool enable;
        private readonly bool boost;

        protected BaseEnableDisablePokerAction(bool enable, bool boost)
        {
            this.enable = enable;
            this.boost = boost;
        }

        protected override bool CheckState(BLBase selectedObject)
        {
            return selectedObject is BLPokerTableGroup group && group.Enabled != enable && group.Boost == boost;
        }

        protected override void Execute(BLBase selectedObject)
        {
            SimplifiedServiceCall.AsyncCall(PokerTableGroupMethodIds.ENABLE_POKER_TABLE_GROUP, selectedObject.Server,
                new object[] { selectedObject.Guid.GetBase().PrepareGuid(), enable }, selectedObject.GetType());
        }
    }
}
