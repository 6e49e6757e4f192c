/*
 * A contract for an explorer controller. It exposes the current server connection, node,
 * selection, grid navigator, report context and links manager. It also lets callers open servers
 * or objects, refresh the selected object, and test whether a link value is the root object.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IController
    {
        ServerConnect CurrentServer { get; }

        BLNode CurrentNode { get; }

        BLBase FirstSelectedObject { get; }

        IReadOnlyList<BLBase> SelectedObjects { get; }

        GridNavigatorView GridNavigator { get; }

        string ExplorerName { get; }

        object GetRootObject();

        void OpenServer(BLBase obj);

        void RefreshSelectedObject();

        void OpenObject(BLBase obj, bool readOnly);

        bool IsRootObject(ILinkValue value);

        IReportContext CurrentReportContext { get; }

        ILinksManager LinksManager { get; }
    }
}
