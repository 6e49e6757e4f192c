using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments
{
    public class CreateTournamentAction : PlaceholderAction
    {
        public CreateTournamentAction()
            : base("Create tournament")
        {
        }
    }
}
