/*
 * A contract that fetches a non-generic dictionary by its id from a given server.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using System.Collections;

namespace Com.Torsatra.ServiceManager.ReportsBase.Selectors
{
    public interface IDictionaryAccessor
    {
        IDictionary GetDictionary(string dictionaryId, IServer server);
    }
}
