/*
 * Registers the medals report as a placeholder whose rows are BLMedal, a row type with no data of
 * its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Core.Awards.Medals.Registry
{
    public class MedalDescriptor : PlaceholderReport
    {
        public MedalDescriptor()
            : base("Medals", typeof(BLMedal))
        {
        }
    }

    public class BLMedal : PlaceholderRow
    {
    }
}
