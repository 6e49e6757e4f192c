using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Clans
{
    public class ClansFolder : ReportFolder
    {
        public ClansFolder()
            : base("Clans",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }
}
