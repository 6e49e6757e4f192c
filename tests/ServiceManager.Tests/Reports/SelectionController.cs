/*
 * Supplies an IController whose only real content is the selection passed to the constructor. The
 * server is read from the first selected row, and the other members return null, false or a fixed
 * explorer name; navigation members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace ServiceManager.Tests
{
    /// <summary>
    /// A controller whose selection is the given rows, on their server.
    /// </summary>
    internal class SelectionController : IController
    {
        /// <summary>
        /// With params, callers pass rows directly; the resulting array is kept as SelectedObjects.
        /// </summary>
        public SelectionController(params BLBase[] selected)
        {
            SelectedObjects = selected;
        }

        /// <summary>
        /// Null when nothing is selected; otherwise the first row's Server must be a ServerConnect,
        /// or the cast throws.
        /// </summary>
        public ServerConnect CurrentServer => (ServerConnect)SelectedObjects.FirstOrDefault()?.Server;

        public BLNode CurrentNode => null;

        public BLBase FirstSelectedObject => SelectedObjects.FirstOrDefault();

        public IReadOnlyList<BLBase> SelectedObjects { get; }

        public GridNavigatorView GridNavigator => null;

        public string ExplorerName => "Server Explorer";

        public IReportContext CurrentReportContext => null;

        public ILinksManager LinksManager => null;

        public object GetRootObject() => null;

        public void OpenServer(BLBase obj) => throw new NotSupportedException();

        public void RefreshSelectedObject() => throw new NotSupportedException();

        public void OpenObject(BLBase obj, bool readOnly) => throw new NotSupportedException();

        public bool IsRootObject(ILinkValue value) => false;
    }
}
