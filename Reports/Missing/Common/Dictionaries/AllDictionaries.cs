using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Common.Dictionaries
{
    /// <summary>
    /// The server dictionaries of the logged-in sessions.
    /// </summary>
    public class AllDictionaries
    {
        public static AllDictionaries Instance { get; } = new AllDictionaries();

        public IReadOnlyDictionary<BLBaseGUID, string> GetDictionary(string name, IServer server)
        {
            return SessionDataCache.Instance[server].Dictionaries.GetDictionary(name);
        }
    }

    /// <summary>
    /// DatePeriod values and their server ids (the DatePeriodIds constant of the same name).
    /// </summary>
    public class DatePeriodEnumConverter : GuidEnumConverter<DatePeriod>
    {
        public DatePeriodEnumConverter(DatePeriodIds ids)
            : base(Enum.GetValues(typeof(DatePeriod)).Cast<DatePeriod>().Where(period => period != DatePeriod.Empty)
                .ToDictionary(period => period, period => (BLBaseGUID)typeof(DatePeriodIds).GetProperty(period.ToString()).GetValue(ids)))
        {
        }
    }
}
