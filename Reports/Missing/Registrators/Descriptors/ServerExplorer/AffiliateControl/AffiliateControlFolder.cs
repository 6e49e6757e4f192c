using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AffiliateControl
{
    public class AffiliateControlFolder : ReportFolder
    {
        public AffiliateControlFolder()
            : base("Affiliate control",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }
}
