using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Receives changed objects from ReloadNotifyManager.
    /// </summary>
    public interface IViewer
    {
        void Refresh(IReadOnlyList<BLBase> objects, IReadOnlyList<object> parameters);

        void Reset();
    }
}
