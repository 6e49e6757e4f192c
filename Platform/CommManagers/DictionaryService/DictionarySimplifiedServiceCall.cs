/*
 * Wraps SimplifiedServiceCall.AsyncCallTask for one result type. It passes typeof(T) as the return
 * type and pairs the loaded flag with the objects cast to T.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.CommManagers.DictionaryService
{
    /// <summary>
    /// Calls a method of the dictionary service, with the objects converted to T.
    /// </summary>
    public static class DictionarySimplifiedServiceCall
    {
        public static async Task<DictionaryServiceResult<T>> AsyncCallTask<T>(MethodId methodId, IServer server, params object[] args)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(methodId, server, args, typeof(T));

            // ToList enumerates Cast<T> here, so an object that isn't a T throws
            // InvalidCastException from this method.
            return new DictionaryServiceResult<T>(result.IsLoaded, result.Objects.Cast<T>().ToList());
        }
    }

    public class DictionaryServiceResult<T>
    {
        public DictionaryServiceResult(bool isLoaded, IReadOnlyList<T> objects)
        {
            IsLoaded = isLoaded;
            Objects = objects;
        }

        public bool IsLoaded { get; }

        public IReadOnlyList<T> Objects { get; }
    }
}
