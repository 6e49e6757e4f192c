/*
 * Asynchronous search over several masks at once; unlike IFindSingleObjectService, it does not
 * inherit OnFound.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Multi.Field
{
    internal interface IFindMultiObjectsFieldService<TFoundObject>
    {
        Task<FindObjects<TFoundObject>> Find(IReadOnlyList<string> masks);
    }
}
