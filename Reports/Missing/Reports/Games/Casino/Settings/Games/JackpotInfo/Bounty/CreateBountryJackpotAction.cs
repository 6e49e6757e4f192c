/*
 * Declares the "Create bounty jackpot" action, which only passes its caption to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.Bounty
{
    public class CreateBountryJackpotAction : PlaceholderAction
    {
        public CreateBountryJackpotAction()
            : base("Create bounty jackpot")
        {
        }
    }
}
