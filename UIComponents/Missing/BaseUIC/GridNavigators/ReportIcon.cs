/*
 * The icon choices of a report: None or TreeActions.
 */
namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    public enum ReportIcon
    {
        None,
        TreeActions
    }
}
