/*
 * Turns the server's timeline transports into immutable read models. BLScheduleTimeline wraps the
 * planned starts of a periodical schedule as TimelineEvent values. TournamentTimelineItem wraps
 * one tournament that a setting started. TournamentsTimeline pairs a list of those items with a
 * flag that more finished ones exist. Every DateTime is read with Instant.FromDateTimeUtc, so the
 * transports must carry UTC kinds or NodaTime throws.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.TransportLayer;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline
{
    /// <summary>
    /// A start of a schedule; a skipped one is planned but will not run.
    /// </summary>
    internal class TimelineEvent
    {
        public TimelineEvent(Instant time, bool skipped)
        {
            Time = time;
            Skipped = skipped;
        }

        public Instant Time { get; }

        public bool Skipped { get; }
    }

    /// <summary>
    /// The starts the server plans for a periodical schedule.
    /// </summary>
    internal class BLScheduleTimeline : BLBase
    {
        private BLScheduleTimeline(TScheduleTimeline transport, IServer server) : base(transport, server)
        {
            // A null events array gives an empty list rather than null, so callers can enumerate
            // Events without a check; the events keep the order the server sent.
            Events = (transport.events ?? new TTimelineEvent[0]).Select(item => new TimelineEvent(Instant.FromDateTimeUtc(item.time), item.skipped)).ToList();
        }

        public IReadOnlyList<TimelineEvent> Events { get; }
    }

    /// <summary>
    /// A tournament a setting has started.
    /// </summary>
    internal class TournamentTimelineItem
    {
        public TournamentTimelineItem(TTournamentTimelineItem transport)
        {
            Id = transport.guid.GetBaseGUID();
            PlannedInstant = Instant.FromDateTimeUtc(transport.plannedStart);
            // A tournament with no actual start uses its planned instant as StartInstant, so
            // StartInstant is always set.
            StartInstant = transport.start.HasValue ? Instant.FromDateTimeUtc(transport.start.Value) : PlannedInstant;
            // The int is cast without a check, so a number outside the enum stays as an unnamed
            // TournamentStatus value.
            Status = (TournamentStatus)transport.status;
        }

        public BLBaseGUID Id { get; }

        public Instant PlannedInstant { get; }

        public Instant StartInstant { get; }

        public TournamentStatus Status { get; }
    }

    internal class TournamentsTimeline
    {
        public TournamentsTimeline(IReadOnlyList<TournamentTimelineItem> items, bool hasMoreCompleted)
        {
            Items = items;
            HasMoreCompleted = hasMoreCompleted;
        }

        public IReadOnlyList<TournamentTimelineItem> Items { get; }

        public bool HasMoreCompleted { get; }
    }
}
