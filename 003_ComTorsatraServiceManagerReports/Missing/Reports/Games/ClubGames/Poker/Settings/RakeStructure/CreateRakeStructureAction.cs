using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure
{
    public class CreateRakeStructureAction : PlaceholderAction
    {
        public CreateRakeStructureAction()
            : base("Create rake structure")
        {
        }
    }
}
