namespace Com.Torsatra.ServiceManager.BizLogic.Interfaces
{
    /// <summary>
    /// Load parameter that can continue a server-side query by its id.
    /// </summary>
    public interface IDistributeQuerySupport
    {
        bool IsDistributeQuerySupport { get; }

        void SetQuery(string queryId);
    }
}
