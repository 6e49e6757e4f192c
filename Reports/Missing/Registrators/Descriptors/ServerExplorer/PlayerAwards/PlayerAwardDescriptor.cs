/*
 * Declares the player awards report, which passes a title and the memberless BLPlayerAward row
 * type to PlaceholderReport.
 */
namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerAwards
{
    public class PlayerAwardDescriptor : PlaceholderReport
    {
        public PlayerAwardDescriptor()
            : base("Player awards", typeof(BLPlayerAward))
        {
        }
    }

    public class BLPlayerAward : PlaceholderRow
    {
    }
}
