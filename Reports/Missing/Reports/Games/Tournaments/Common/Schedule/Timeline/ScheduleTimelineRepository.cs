/*
 * Fetches schedule timelines from the server through two method ids. Get sends the schedule's
 * transport and returns the dictionary-service result as it comes.
 * GetActiveAndCompletedTournaments loads a setting's tournaments and trims them into a
 * TournamentsTimeline.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.CommManagers.DictionaryService;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline
{
    internal static class ScheduleTimelineMethodIds
    {
        public static readonly MethodId GET_SCHEDULE_TIMELINE = new MethodId(nameof(GET_SCHEDULE_TIMELINE), "Get schedule timeline");
        public static readonly MethodId GET_SETTING_TOURNAMENTS_TIMELINE = new MethodId(nameof(GET_SETTING_TOURNAMENTS_TIMELINE), "Get tournaments of a setting");
    }

    internal class ScheduleTimelineRepository : BaseRepository
    {
        public ScheduleTimelineRepository(IServer server) : base(server)
        {
        }

        /// <summary>
        /// The planned starts after now, at most count of them.
        /// </summary>
        public Task<DictionaryServiceResult<BLScheduleTimeline>> Get(DateTime now, BLBasePeriodicalSchedule schedule, TimeSpan registrationPeriod, int count)
        {
            // The registration period goes as whole minutes because the cast truncates: 90 seconds
            // is sent as 1 and 30 seconds as 0.
            return DictionarySimplifiedServiceCall.AsyncCallTask<BLScheduleTimeline>(ScheduleTimelineMethodIds.GET_SCHEDULE_TIMELINE, server, now, schedule.CreateTransport(), (long)registrationPeriod.TotalMinutes, count);
        }

        /// <summary>
        /// The running tournaments of the setting and its count latest finished ones.
        /// </summary>
        public async Task<CallResult<TournamentsTimeline>> GetActiveAndCompletedTournaments(BLBaseGUID settingId, int count)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(ScheduleTimelineMethodIds.GET_SETTING_TOURNAMENTS_TIMELINE, server, settingId);
            if (!result.IsLoaded)
            {
                // A failed or unloaded call yields the empty result, not a timeline with no items.
                return CallResult<TournamentsTimeline>.Empty;
            }

            // Objects that aren't TTournamentTimelineItem are dropped. The rest are sorted newest
            // planned start first, so the Take below keeps the latest finished ones.
            var items = result.Objects.OfType<TTournamentTimelineItem>().Select(item => new TournamentTimelineItem(item)).OrderByDescending(item => item.PlannedInstant).ToList();
            var finished = items.Where(item => item.Status is TournamentStatus.Completed or TournamentStatus.CanceledAfter or TournamentStatus.CanceledBeforeStart).ToList();
            // Unfinished tournaments come first, then at most count finished ones; Except matches
            // the same instances held in finished. With 5 finished and count 3, the 3 newest are
            // shown and HasMoreCompleted is true. With count 0, no finished ones are shown and the
            // flag is true whenever any exist.
            var shown = items.Except(finished).Concat(finished.Take(count)).ToList();
            return new CallResult<TournamentsTimeline>(new TournamentsTimeline(shown, finished.Count > count));
        }
    }
}
