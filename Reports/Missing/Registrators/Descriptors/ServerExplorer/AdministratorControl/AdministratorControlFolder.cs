using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AdministratorControl
{
    public class AdministratorControlFolder : ReportFolder
    {
        public AdministratorControlFolder()
            : base("Administrator control",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }
}
