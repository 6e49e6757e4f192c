/*
 * Declares the "Game bonuses" report on PlaceholderReport, with rows of the empty BLGameBonus type
 * given to the base as its row type.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Bookmakers.Bonus
{
    public class GameBonusDescriptor : PlaceholderReport
    {
        public GameBonusDescriptor()
            : base("Game bonuses", typeof(BLGameBonus))
        {
        }
    }

    public class BLGameBonus : PlaceholderRow
    {
    }
}
