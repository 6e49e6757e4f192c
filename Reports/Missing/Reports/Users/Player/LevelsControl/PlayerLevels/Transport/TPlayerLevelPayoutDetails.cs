namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// What a level's benefits paid out: to how many players, and the bonuses by kind.
    /// </summary>
    public class TPlayerLevelPayoutDetails : TBaseObject
    {
        public long? playersCount;

        public TPromoBonusCounter[] promoBonusCounters;
    }
}
