using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames
{
    public class CasinoGamesFolder : ReportFolder
    {
        public CasinoGamesFolder()
            : base("Casino games",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new CasinoGamesDescriptor(),
                    new CasinoGameAppearanceDescriptor(),
                    new GameSessionsDescriptor()
                })
        {
        }
    }
}
