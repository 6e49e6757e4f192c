using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Actions
{
    /// <summary>
    /// Opens a new poker windfall setting for the server chosen in the server tree.
    /// </summary>
    public class CreatePokerWindfallSettingsAction : ServerTreeAction
    {
        protected override string Permission => "Create poker windfall settings";

        public override string GetCaption() => "Create poker windfall settings";

        protected override void Execute(IServer server)
        {
            new PokerWindfallSettingsWindow(PokerWindfallSettingsViewModel.Create(server)).Show();
        }
    }
}
