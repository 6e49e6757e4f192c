/*
 * States of a journal task; Inprogress is 0 and so the default.
 */
namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TaskJournal
{
    public enum TaskStates
    {
        Inprogress,
        Canceling,
        Complete,
        Error
    }
}
