/*
 * Adds an asynchronous single-mask Find to the inherited OnFound event.
 */
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common
{
    internal interface IFindSingleObjectService<T> : IFindObjectService<T>
    {
        Task<FindObjects<T>> Find(string mask);
    }
}
