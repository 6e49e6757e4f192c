namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// A value that links to another object; one not enabled only shows.
    /// </summary>
    public interface ILinkValue
    {
        bool IsEnabled { get; }
    }
}
