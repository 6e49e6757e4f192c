using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl
{
    public class PlayerControlFolder : ReportFolder
    {
        public PlayerControlFolder()
            : base("Player control",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new AvatarsPacksDescriptor(),
                    new PredefinedAvatarsSettingsDescriptor()
                })
        {
        }
    }
}
