namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Alias condition of a filter: set or not set, else a mask (both null: any alias).
    /// </summary>
    public class TAliasFilterValue
    {
        public bool? aliasIsSet;

        public string aliasMask;
    }
}
