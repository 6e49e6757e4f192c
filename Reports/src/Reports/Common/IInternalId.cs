/*
 * Exposes an object's internal id as a BLBaseGUID link value.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common
{
    internal interface IInternalId
    {
        BLBaseGUID InternalIdLink { get; }
    }
}
