/*
 * Models when a tournament setting starts tournaments: once at a list of local start dates, or
 * periodically from a start date at a fixed repeat until an optional disable date. Dates are local
 * clock times read in the schedule's time zone. The periodical schedule converts to and from the
 * server's transport, which holds UTC times and the repeat in whole minutes.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.TransportLayer;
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

        /// <summary>
        /// The schedule the server keeps, its dates in UTC.
        /// </summary>
        public static BLBasePeriodicalSchedule Create(TPeriodicalSchedule transport)
        {
            // Server dates are read as UTC clock times, so the zone starts as UTC. Changing it
            // later reads the same clock times in the new zone.
            return new BLBasePeriodicalSchedule
            {
                TimeZone = DateTimeZone.Utc,
                StartDate = LocalDateTime.FromDateTime(transport.start),
                RepeatPeriod = Duration.FromMinutes(transport.repeatMinutes),
                DisableDate = transport.end.HasValue ? LocalDateTime.FromDateTime(transport.end.Value) : null
            };
        }

        public TPeriodicalSchedule CreateTransport()
        {
            return new TPeriodicalSchedule
            {
                start = StartDate.InZoneLeniently(TimeZone).ToDateTimeUtc(),
                repeatMinutes = (long)RepeatPeriod.TotalMinutes,
                end = DisableDate?.InZoneLeniently(TimeZone).ToDateTimeUtc()
            };
        }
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
