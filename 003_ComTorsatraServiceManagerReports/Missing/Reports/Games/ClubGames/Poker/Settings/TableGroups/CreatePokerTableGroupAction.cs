using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// Opens the editor of a new poker table group for the server chosen in the server tree.
    /// </summary>
    public class CreatePokerTableGroupAction : ServerTreeAction
    {
        protected override string Permission => "Create poker table group (Server Explorer)";

        public override string GetCaption() => "Create poker table group";

        protected override void Execute(IServer server)
        {
            new PokerTableGroupWindow(new PokerTableGroupViewModel(server)).Show();
        }
    }
}
