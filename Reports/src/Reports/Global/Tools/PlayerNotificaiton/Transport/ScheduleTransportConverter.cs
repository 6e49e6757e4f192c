/*
 * Converts player notification schedules between the transport form TPlayerNotificationSchedule
 * and the model PlayerNotificationSchedule, as extension methods in both directions. Each
 * direction builds a PlayerNotificationScheduleTypeEnumConverter from the server's cached
 * constants, so the schedule-type GUID and the enum value are mapped through the same table. Times
 * travel as integer milliseconds on the wire and as TimeSpan values in the model. A null time list
 * on either side becomes an empty one.
 */
using System;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport
{
    internal static class ScheduleTransportConverter
    {
        public static PlayerNotificationSchedule Create(this TPlayerNotificationSchedule transport, IServer server)
        {
            var typeConverter =
                new PlayerNotificationScheduleTypeEnumConverter(SessionDataCache.Instance[server].Constants.PlayerNotificationScheduleType);
            var scheduleScenarioStrategyType = typeConverter.CreateEnum(TLConverter.GetBaseGUID(transport.scheduleType));

            // A transport schedule with no times array yields an empty list rather than null, so
            // the model always gets a list.
            var times = transport.times?.Select(milliseconds => TLConverter.GetTimeSpan(milliseconds)).ToList()
                ?? new System.Collections.Generic.List<TimeSpan>();

            var startDate = TLConverter.GetDateTime(transport.startDate);
            var endDate = TLConverter.GetDateTime(transport.endDate);

            return new PlayerNotificationSchedule(scheduleScenarioStrategyType, startDate, endDate, times);
        }

        public static TPlayerNotificationSchedule ConvertToTransport(this PlayerNotificationSchedule schedule, IServer server)
        {
            var playerNotificationScheduleType = SessionDataCache.Instance[server].Constants.PlayerNotificationScheduleType;

            var idConverter = new PlayerNotificationScheduleTypeEnumConverter(playerNotificationScheduleType);
            var playerNotificationScheduleTypeId = idConverter.CreateId(schedule.Type);

            // The cast truncates any fractional milliseconds, so a span of 90000.7 ms is sent as
            // 90000.
            var times = schedule.Times != null
                ? schedule.Times.Select(timeSpan => (int)timeSpan.TotalMilliseconds).ToArray()
                : Array.Empty<int>();

            return new TPlayerNotificationSchedule
            {
                scheduleType = TLConverter.PrepareGuid(playerNotificationScheduleTypeId),
                times = times,
                startDate = TLConverter.PrepareDateTime(schedule.StartDate),
                endDate = TLConverter.PrepareDateTime(schedule.EndDate)
            };
        }
    }
}
