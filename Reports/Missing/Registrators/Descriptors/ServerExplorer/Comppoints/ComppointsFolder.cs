using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints
{
    public class ComppointsFolder : ReportFolder
    {
        public ComppointsFolder()
            : base("Comppoints",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new CompPointsLevelsDescriptor()
                })
        {
        }
    }
}
