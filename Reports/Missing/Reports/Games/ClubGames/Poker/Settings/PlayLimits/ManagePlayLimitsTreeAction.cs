/*
 * Adds a "Manage play limits" entry to the action tree as a placeholder that has only that
 * caption.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.PlayLimits
{
    public class ManagePlayLimitsTreeAction : PlaceholderAction
    {
        public ManagePlayLimitsTreeAction()
            : base("Manage play limits")
        {
        }
    }
}
