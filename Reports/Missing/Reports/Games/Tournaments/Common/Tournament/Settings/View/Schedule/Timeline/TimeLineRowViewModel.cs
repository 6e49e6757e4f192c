/*
 * One row of a schedule timeline view. The first constructor builds a row for a started
 * tournament; the second builds a planned start with no tournament behind it. Both fix the start
 * instant. StartDate is its wall-clock time in the shown zone and is recomputed by SetTimeZone,
 * while Tooltip is set from outside.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline
{
    /// <summary>
    /// A start on the timeline: a tournament of the setting, or a planned start (IsPlanned).
    /// </summary>
    internal class TimeLineRowViewModel : BaseViewModel
    {
        private DateTime startDate;
        private string tooltip;

        public TimeLineRowViewModel(Instant plannedInstant, ZonedDateTime start, BLBaseGUID id, TournamentStatus status, TournamentSettingsBean bean)
        {
            PlannedInstant = plannedInstant;
            StartInstant = start.ToInstant();
            // The field is written directly because nothing can be subscribed to change
            // notifications during construction; later changes go through the setter so that they
            // notify.
            startDate = start.ToDateTimeUnspecified();
            Id = id;
            Status = status;
        }

        public TimeLineRowViewModel(ZonedDateTime start, bool skipped)
        {
            // A planned row has no separate actual start, so the planned and start instants are
            // equal. Status stays Unknown, the enum's default.
            PlannedInstant = StartInstant = start.ToInstant();
            startDate = start.ToDateTimeUnspecified();
            IsPlanned = true;
            IsSkipped = skipped;
        }

        public BLBaseGUID Id { get; }

        public bool IsPlanned { get; }

        public bool IsSkipped { get; }

        public Instant PlannedInstant { get; }

        public Instant StartInstant { get; }

        public TournamentStatus Status { get; }

        /// <summary>
        /// The start as a local time of the shown time zone.
        /// </summary>
        public DateTime StartDate
        {
            get => startDate;
            private set => SetPropertyValue(ref startDate, value);
        }

        public string Tooltip
        {
            get => tooltip;
            set => SetPropertyValue(ref tooltip, value);
        }

        public void SetTimeZone(DateTimeZone timeZone)
        {
            // ToDateTimeUnspecified gives a DateTime of Unspecified kind holding the zone's local
            // time; for example, 18:00 UTC in a UTC+2 zone becomes 20:00.
            StartDate = StartInstant.InZone(timeZone).ToDateTimeUnspecified();
        }
    }
}
