/*
 * Contract for writing one bonus reward as text into a caller-supplied StringBuilder.
 */
using System.Text;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.BonusReward
{
    internal interface IBonusRewardRowFormatter
    {
        void Format(BLBonusReward bonusReward, StringBuilder builder);
    }
}
