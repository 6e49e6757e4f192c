using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Ids of context objects, which are BLGUIDs or BLBase objects.
    /// </summary>
    public class BLGUIDList : List<BLGUID>
    {
        public BLGUIDList(IEnumerable<object> contextIds)
            : base(contextIds.Select(id => id as BLGUID ?? ((BLBase)id).Guid))
        {
        }
    }
}
