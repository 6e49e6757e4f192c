namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Action that a report's action tree keeps whatever the operator's permissions.
    /// </summary>
    public abstract class SpecialAction : ActionBase
    {
    }
}
