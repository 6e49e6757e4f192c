/*
 * Three display states an action can report: normal, disabled, or hidden.
 */
namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public enum ActionState
    {
        Normal,
        Disabled,
        Invisible
    }
}
