using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.GameActivitySimulator
{
    public class GameActivitySimulatorFolder : ReportFolder
    {
        public GameActivitySimulatorFolder()
            : base("Game activity simulator",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }
}
