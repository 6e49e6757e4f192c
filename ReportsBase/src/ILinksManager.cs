/*
 * A contract for navigating from a set of objects through a link identified by a key.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface ILinksManager
    {
        void Goto(IReadOnlyList<BLBase> objects, string linkKey);
    }
}
