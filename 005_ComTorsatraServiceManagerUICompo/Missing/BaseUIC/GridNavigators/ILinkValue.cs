namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// A value that links to another object.
    /// </summary>
    public interface ILinkValue
    {
    }
}
