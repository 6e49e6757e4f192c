/*
 * Declares the "Create bad beat jackpot" action, which only passes its caption to
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.BadBeat
{
    public class CreateBadBeatJackpotAction : PlaceholderAction
    {
        public CreateBadBeatJackpotAction()
            : base("Create bad beat jackpot")
        {
        }
    }
}
