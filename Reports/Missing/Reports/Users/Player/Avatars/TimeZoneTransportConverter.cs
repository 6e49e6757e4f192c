/*
 * Extension methods that convert between transport values and NodaTime types in both directions: a
 * nullable DateTime to a LocalDateTime, a TTimeZone to a DateTimeZone by its id, and back again.
 */
using System;
using Com.Torsatra.ServiceManager.TransportLayer;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.TimeZone.Transport
{
    /// <summary>
    /// Local times go as dates without a kind, time zones by their tz database id.
    /// </summary>
    public static class TimeZoneTransportConverter
    {
        public static LocalDateTime Create(this DateTime? date)
        {
            // A null date throws InvalidOperationException here, so callers with optional dates
            // use CreateNullable; the DateTime's Kind is ignored.
            return LocalDateTime.FromDateTime(date.Value);
        }

        public static LocalDateTime? CreateNullable(this DateTime? date)
        {
            return date.HasValue ? Create(date) : null;
        }

        public static DateTimeZone Create(this TTimeZone timeZone)
        {
            // A null transport gives a null zone; an id Tzdb doesn't know throws
            // DateTimeZoneNotFoundException.
            return timeZone == null ? null : DateTimeZoneProviders.Tzdb[timeZone.id];
        }

        public static DateTime? ConvertToTransport(this LocalDateTime date)
        {
            // ToDateTimeUnspecified gives Kind Unspecified, so the wall-clock value goes out
            // unchanged; e.g. 09:00 stays 09:00 whatever the machine's zone.
            return date.ToDateTimeUnspecified();
        }

        public static DateTime? ConvertToTransport(this LocalDateTime? date)
        {
            return date?.ToDateTimeUnspecified();
        }

        public static TTimeZone ConvertToTransport(this DateTimeZone timeZone)
        {
            return timeZone == null ? null : new TTimeZone { id = timeZone.Id };
        }
    }
}
