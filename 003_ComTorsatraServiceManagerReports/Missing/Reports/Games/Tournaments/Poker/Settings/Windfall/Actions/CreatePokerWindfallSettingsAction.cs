using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Actions
{
    public class CreatePokerWindfallSettingsAction : PlaceholderAction
    {
        public CreatePokerWindfallSettingsAction()
            : base("Create poker windfall settings")
        {
        }
    }
}
