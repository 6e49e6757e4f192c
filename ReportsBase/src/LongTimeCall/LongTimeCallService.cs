/*
 * Exposes a report view list as a long-running call: progress comes straight from the list, and
 * cancelling asks the task journal to cancel the list's current call id, but only while the list
 * is loading; otherwise cancelling does nothing.
 */
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.LongTimeCall
{
    public class LongTimeCallService : ILongTimeCallService
    {
        private readonly BLViewListBase viewList;
        private readonly TaskJournalManager taskJournalManager;

        public LongTimeCallService(BLViewListBase viewList, TaskJournalManager taskJournalManager)
        {
            this.viewList = viewList;
            this.taskJournalManager = taskJournalManager;
        }

        public double? Progress => viewList.Progress;

        public void CancelCall()
        {
            if (viewList.IsLoading)
            {
                taskJournalManager.CancelTask(viewList.CallId);
            }
        }
    }
}
