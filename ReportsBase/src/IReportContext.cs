/*
 * A contract for an open report's state: its current filter, whether opening a card is allowed,
 * and the selection. It also offers reload and apply operations and reads the objects currently
 * shown in its view.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IReportContext
    {
        BLBaseFilter CurrentFilter { get; }

        bool IsOpenCardAllowed { get; }

        void Reload();

        void ReloadReport();

        void ApplyData();

        IReadOnlyList<BLBase> GetObjectsFromView();

        IReadOnlyList<BLBase> SelectedObjects { get; }

        BLBase SelectedObject { get; }
    }
}
