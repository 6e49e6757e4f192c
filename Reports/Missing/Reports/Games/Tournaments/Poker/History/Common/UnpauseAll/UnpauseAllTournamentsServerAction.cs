using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common.UnpauseAll
{
    /// <summary>
    /// Registers a server action captioned "Unpause all tournaments"; apart from that caption, it
    /// adds nothing to PlaceholderAction.
    /// </summary>
    public class UnpauseAllTournamentsServerAction : PlaceholderAction
    {
        public UnpauseAllTournamentsServerAction()
            : base("Unpause all tournaments")
        {
        }
    }
}
