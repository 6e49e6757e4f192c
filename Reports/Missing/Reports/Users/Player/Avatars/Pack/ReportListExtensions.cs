/*
 * Turns a sequence of BLBase objects into a materialised list of their ids.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack
{
    public static class ReportListExtensions
    {
        public static IReadOnlyCollection<BLBaseGUID> GetIdList(this IEnumerable<BLBase> objects)
        {
            // ToList runs the query once; the cast assumes that every object's Guid is a
            // BLBaseGUID.
            return objects.Select(obj => (BLBaseGUID)obj.Guid).ToList();
        }
    }
}
