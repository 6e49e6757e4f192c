using System.Collections.Generic;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule
{
    internal enum SchedulePeriodTypes
    {
        Once,
        Periodical
    }

    /// <summary>
    /// When a tournament setting starts its tournaments; dates are local to TimeZone.
    /// </summary>
    internal abstract class BLBaseSchedule
    {
        public DateTimeZone TimeZone { get; set; }
    }

    internal class BLOnceSchedule : BLBaseSchedule
    {
        public List<LocalDateTime> StartDates { get; } = new List<LocalDateTime>();
    }

    /// <summary>
    /// Starts from StartDate every RepeatPeriod until DisableDate, if one is set.
    /// </summary>
    internal class BLBasePeriodicalSchedule : BLBaseSchedule
    {
        public LocalDateTime StartDate { get; set; }

        public Duration RepeatPeriod { get; set; }

        public LocalDateTime? DisableDate { get; set; }
    }

    internal class TimeZoneChangeMessage
    {
        public TimeZoneChangeMessage(DateTimeZone timeZone)
        {
            TimeZone = timeZone;
        }

        public DateTimeZone TimeZone { get; }
    }
}
