/*
 * Registers a server action captioned "Pause all tournaments"; apart from that caption, it adds
 * nothing to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common.PauseAll
{
    public class PauseAllTournamentsServerAction : PlaceholderAction
    {
        public PauseAllTournamentsServerAction()
            : base("Pause all tournaments")
        {
        }
    }
}
