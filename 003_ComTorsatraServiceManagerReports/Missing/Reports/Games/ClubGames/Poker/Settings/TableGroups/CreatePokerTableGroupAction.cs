using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    public class CreatePokerTableGroupAction : PlaceholderAction
    {
        public CreatePokerTableGroupAction()
            : base("Create poker table group")
        {
        }
    }
}
