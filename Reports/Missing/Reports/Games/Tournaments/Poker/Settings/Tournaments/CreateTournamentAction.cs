using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments
{
    /// <summary>
    /// Opens a new tournament setting for the server chosen in the server tree.
    /// </summary>
    public class CreateTournamentAction : ServerTreeAction
    {
        protected override string Permission => "Create tournament";

        public override string GetCaption() => "Create tournament";

        protected override void Execute(IServer server)
        {
            new TournamentSettingWindow(TournamentSettingViewModel.Create(server, false)).Show();
        }
    }
}
