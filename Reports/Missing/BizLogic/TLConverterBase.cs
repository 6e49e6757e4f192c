using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Converts transport values to business values: a missing id stays null, a missing date is
    /// DateTime.MinValue, dates are UTC.
    /// </summary>
    public class TLConverterBase
    {
        protected TLConverterBase()
        {
        }

        public static BLBaseGUID GetBaseGUID(TGuid guid)
        {
            return guid?.id == null ? null : new BLBaseGUID(guid.id);
        }

        public static List<BLBaseGUID> GetGUIDsList(IEnumerable<TGuid> guids)
        {
            return guids?.Select(GetBaseGUID).ToList() ?? new List<BLBaseGUID>();
        }

        public static DateTime GetDateTime(DateTime? date)
        {
            return date.HasValue ? DateTime.SpecifyKind(date.Value, DateTimeKind.Utc) : DateTime.MinValue;
        }
    }
}
