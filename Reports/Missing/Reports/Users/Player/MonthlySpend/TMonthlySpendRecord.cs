namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A player's estimated and actual spend of the month.
    /// </summary>
    public class TMonthlySpendRecord : TBaseObject
    {
        public TMoney actualMonthlySpend;

        public TMoney estimatedMonthlySpend;

        public string face;

        public long shortId;

        public TGuid playerGuid;

        public string playerLogin;
    }
}
