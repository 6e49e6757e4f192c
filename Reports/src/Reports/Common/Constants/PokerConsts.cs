/*
 * One filter description covering both poker stakes and Chinese poker point scores.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Constants
{
    internal static class PokerConsts
    {
        public const string HIGH_STAKE_FILTER_DESCRIPTION = "High stake for poker games and point score for chinese poker games";
    }
}
