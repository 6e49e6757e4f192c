using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure
{
    /// <summary>
    /// Opens the rake structure window for the server chosen in the server tree.
    /// </summary>
    public class CreateRakeStructureAction : ServerTreeAction
    {
        protected override string Permission => "Create rake structure (Server Explorer)";

        public override string GetCaption() => "Create rake structure";

        protected override void Execute(IServer server)
        {
            new RakeStructureWindow(new RakeStructureViewModel()).Show();
        }
    }
}
