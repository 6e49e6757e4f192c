/*
 * A contract for a link that pairs an explorer name with a BLGUID.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IExplorerLink
    {
        string Explorer { get; }

        BLGUID Guid { get; }
    }
}
