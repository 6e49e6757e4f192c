using System.Collections.Generic;
using System.Timers;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline
{
    /// <summary>
    /// The planned starts changed: either they are being recalculated, or these are the local
    /// start times now shown.
    /// </summary>
    internal class TimelineChangedMessage
    {
        public TimelineChangedMessage(bool isRecalculating)
        {
            IsRecalculating = isRecalculating;
        }

        public TimelineChangedMessage(List<LocalDateTime> plannedStarts)
        {
            PlannedStarts = plannedStarts;
        }

        public bool IsRecalculating { get; }

        public List<LocalDateTime> PlannedStarts { get; }
    }

    /// <summary>
    /// Asks the editor for its schedule, which it hands back to TimeLineViewModel.LoadPlanned.
    /// </summary>
    internal class ScheduleSaveRequestMessage
    {
    }

    internal static class TimelineExtensions
    {
        /// <summary>
        /// The zone's abbreviation now, such as CET.
        /// </summary>
        public static string GetShortName(this DateTimeZone timeZone)
        {
            return timeZone.GetZoneInterval(SystemClock.Instance.GetCurrentInstant()).Name;
        }

        public static void Restart(this Timer timer)
        {
            timer.Stop();
            timer.Start();
        }
    }
}
