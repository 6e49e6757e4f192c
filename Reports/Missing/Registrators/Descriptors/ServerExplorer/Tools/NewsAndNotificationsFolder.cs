/*
 * Declares the News & notifications folder, a ReportFolder that holds two reports: SMS providers,
 * then player notifications.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Tools
{
    public class NewsAndNotificationsFolder : ReportFolder
    {
        /// <summary>
        /// The folder's items are walked in this order wherever they are used, and both descriptors
        /// are made anew with each folder.
        /// </summary>
        public NewsAndNotificationsFolder()
            : base("News & notifications",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new SmsProvidersDescriptor(),
                    new PlayerNotificationsDescriptor()
                })
        {
        }
    }
}
