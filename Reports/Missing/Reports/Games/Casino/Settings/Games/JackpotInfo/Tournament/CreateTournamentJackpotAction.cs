/*
 * Declares the "Create tournament jackpot" action, which only passes its caption to
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.Tournament
{
    public class CreateTournamentJackpotAction : PlaceholderAction
    {
        public CreateTournamentJackpotAction()
            : base("Create tournament jackpot")
        {
        }
    }
}
