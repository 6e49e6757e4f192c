using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Sit_N_Go
{
    public class CreateSitNGoAction : PlaceholderAction
    {
        public CreateSitNGoAction()
            : base("Create sit'n'go")
        {
        }
    }
}
