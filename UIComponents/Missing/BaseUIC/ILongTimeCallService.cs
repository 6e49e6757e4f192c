namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Progress and cancellation of a long report load.
    /// </summary>
    public interface ILongTimeCallService
    {
        double? Progress { get; }

        void CancelCall();
    }
}
