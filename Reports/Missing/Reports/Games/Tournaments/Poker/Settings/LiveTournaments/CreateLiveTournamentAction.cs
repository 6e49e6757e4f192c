/*
 * Declares an action whose only behaviour is passing the text "Create live tournament" to
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.LiveTournaments
{
    public class CreateLiveTournamentAction : PlaceholderAction
    {
        public CreateLiveTournamentAction()
            : base("Create live tournament")
        {
        }
    }
}
