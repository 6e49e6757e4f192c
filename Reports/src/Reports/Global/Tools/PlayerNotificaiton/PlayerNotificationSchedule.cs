/*
 * Immutable description of when a notification is sent: its type, start and end dates and, for
 * daily schedules, the times of day. The parameterless constructor gives an Immediately schedule
 * with an empty time list and default dates.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationSchedule
   {
      public PlayerNotificationSchedule(PlayerNotificationScheduleType type, DateTime startDate, DateTime endDate, IReadOnlyList<TimeSpan> times)
      {
         Type = type;
         Times = times;
         StartDate = startDate;
         EndDate = endDate;
      }

      public PlayerNotificationSchedule()
      {
         Type = PlayerNotificationScheduleType.Immediately;
         Times = new List<TimeSpan>();
      }

      public PlayerNotificationScheduleType Type { get; }
      public IReadOnlyList<TimeSpan> Times { get; }
      public DateTime StartDate { get; }
      public DateTime EndDate { get; }
   }
}
