using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Sit_N_Go
{
    /// <summary>
    /// Opens a new sit'n'go setting for the server chosen in the server tree.
    /// </summary>
    public class CreateSitNGoAction : ServerTreeAction
    {
        protected override string Permission => "Create sit'n'go";

        public override string GetCaption() => "Create sit'n'go";

        protected override void Execute(IServer server)
        {
            new TournamentSettingWindow(TournamentSettingViewModel.Create(server, true)).Show();
        }
    }
}
