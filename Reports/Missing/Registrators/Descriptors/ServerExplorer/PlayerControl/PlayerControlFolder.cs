/*
 * Declares the Player control folder of the Server Explorer, a ReportFolder holding seven player
 * reports: players, avatar packs, predefined avatar settings, custom avatars, comments,
 * player-to-player transfers and monthly spend.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.MonthlySpend;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl
{
    public class PlayerControlFolder : ReportFolder
    {
        /// <summary>
        /// Tree walks meet these reports in array order. This is the base PlayerCommentsDescriptor;
        /// the Player Explorer uses its own subclass with a hidden player filter.
        /// </summary>
        public PlayerControlFolder()
            : base("Player control",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new PlayersDescriptor(),
                    new AvatarsPacksDescriptor(),
                    new PredefinedAvatarsSettingsDescriptor(),
                    new CustomAvatarsDescriptor(),
                    new PlayerCommentsDescriptor(),
                    new PlayerToPlayerTransfersDescriptor(),
                    new MonthlySpendDescriptor()
                })
        {
        }
    }
}
