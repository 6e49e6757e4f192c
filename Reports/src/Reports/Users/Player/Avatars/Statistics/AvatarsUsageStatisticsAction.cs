/*
 * Report tree action that opens the avatar usage statistics window. It builds the window, its view
 * model and a repository for the chosen server, in that order.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics
{
    using BizLogic;
    using ReportsBase;
    using View;

    public class AvatarsUsageStatisticsAction: ServerTreeAction
    {
        /// <summary>
        /// Permission text checked by the base action before the report is opened.
        /// </summary>
        protected override string Permission => "View avatars usage statistics";

        public override string GetCaption()
        {
            return "Avatars usage statistics";
        }

        /// <summary>
        /// Each run makes a new repository, view model and window, so no state is shared between
        /// opened windows.
        /// </summary>
        protected override void Execute(IServer server)
        {
            AvatarsUsageStatsWindow window = 
                new AvatarsUsageStatsWindow(
                    new AvatarsUsageStatsViewModel(
                        new AvatarsPackRepository(server)));
            window.Show();
        }
    }
}
