using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AgentControl
{
    public class AgentControlFolder : ReportFolder
    {
        public AgentControlFolder()
            : base("Agent control",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }
}
