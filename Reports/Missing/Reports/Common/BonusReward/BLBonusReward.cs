namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.BonusReward
{
    /// <summary>
    /// A bonus a player is rewarded with; no file of this code shows its data.
    /// </summary>
    internal class BLBonusReward
    {
    }
}
