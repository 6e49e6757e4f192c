using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    public static class BLHelper
    {
        public static string GetStringFromList(IList<string> items)
        {
            return string.Join("\n", items);
        }

        /// <summary>
        /// The ids as the transport array a server call takes.
        /// </summary>
        public static object ConvertBLGUIDArray(List<BLBaseGUID> guids)
        {
            return guids.Select(guid => new TGuid { id = guid.Value }).ToArray();
        }
    }
}
