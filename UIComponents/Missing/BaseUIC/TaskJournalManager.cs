using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Journal of the running server tasks, known by the id of their call.
    /// </summary>
    public class TaskJournalManager
    {
        /// <summary>
        /// Does nothing when no call with this id is running.
        /// </summary>
        public void CancelTask(BLBaseGUID callId)
        {
            CasinoServiceMethodCall.Cancel(callId);
        }
    }
}
