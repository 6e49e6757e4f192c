using System.Collections.Generic;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Periods
{
    /// <summary>
    /// The start part of the schedule was edited; a one-off schedule sends its start dates.
    /// </summary>
    internal class StartScheduleChangedMessage
    {
        public StartScheduleChangedMessage(bool isValid, IReadOnlyList<LocalDateTime> startDates)
        {
            IsValid = isValid;
            StartDates = startDates;
        }

        public bool IsValid { get; }

        public IReadOnlyList<LocalDateTime> StartDates { get; }
    }

    internal class RepeatScheduleChangedMessage
    {
        public RepeatScheduleChangedMessage(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
