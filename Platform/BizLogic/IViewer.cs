using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Receives changed objects from ReloadNotifyManager.
    /// </summary>
    public interface IViewer
    {
        /// <summary>
        /// The row type of the viewer: it is told only of objects of this type.
        /// </summary>
        Type TypeObject { get; }

        void Refresh(IReadOnlyList<BLBase> objects, IReadOnlyList<object> parameters);

        void Reset();
    }
}
