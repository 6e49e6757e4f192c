/*
 * A filter contract that carries a settable BLGUIDList of Ids.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    public interface IGUIDListFilter
    {
        BLGUIDList Ids { get; set; }
    }
}
