/*
 * Declares two jackpot report descriptors, jackpot info and jackpot adjustments. Each passes a
 * title and its row type, a PlaceholderRow subclass with no members, to PlaceholderReport.
 */
namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Jackpots
{
    public class JackpotInfoDescriptor : PlaceholderReport
    {
        public JackpotInfoDescriptor()
            : base("Jackpot info", typeof(BLJackpotInfo))
        {
        }
    }

    public class BLJackpotInfo : PlaceholderRow
    {
    }

    public class JackpotAdjustmentsDescriptor : PlaceholderReport
    {
        public JackpotAdjustmentsDescriptor()
            : base("Jackpot adjustments", typeof(BLJackpotAdjustment))
        {
        }
    }

    public class BLJackpotAdjustment : PlaceholderRow
    {
    }
}
