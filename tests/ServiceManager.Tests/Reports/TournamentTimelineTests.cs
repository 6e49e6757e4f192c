/*
 * Tests for TimeLineViewModel, which talks through a DevExpress Messenger. Given a repository and
 * an opened setting, it splits that setting's tournaments into finished rows and active-or-planned
 * rows. With no repository, it tracks periodical schedule edits and reports when the timeline
 * changed. The helpers build seed items relative to the current UTC hour, log in, and poll until
 * asynchronous loading is done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Disable;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Periods;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.StandIn;
using DevExpress.Mvvm;
using NodaTime;
using Xunit;

namespace ServiceManager.Tests
{
    public class TournamentTimelineTests
    {
        /// <summary>
        /// This is the current UTC time cut to the whole hour, so items land in the past or future
        /// whenever the tests run. At 14:37 UTC it is 14:00 today, and an offset of -48 gives 14:00
        /// two days earlier.
        /// </summary>
        private static readonly DateTime Hour = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour);

        private static string Item(string id, string setting, int hours, int status)
        {
            // The $$ raw string keeps single braces as JSON and interpolates only inside double
            // braces. Z and T are not custom format specifiers, so they are copied literally
            // around the UTC hour.
            return $$"""{ "guid": { "id": "{{id}}" }, "setting": { "id": "{{setting}}" }, "plannedStart": "{{Hour.AddHours(hours):yyyy-MM-ddTHH:mm:ssZ}}", "status": {{status}} }""";
        }

        private static async Task<ServerConnect> LogIn()
        {
            var path = Path.GetTempFileName();
            // Setting s1 gets two past items (completed and cancelled) and two future ones
            // (registering and created). The running item belongs to s2, so it must never show for
            // s1.
            var items = string.Join(",", Item("done1", "s1", -48, (int)TournamentStatus.Completed), Item("done2", "s1", -24, (int)TournamentStatus.CanceledBeforeStart),
                Item("run", "s1", 1, (int)TournamentStatus.Registering), Item("new", "s1", 2, (int)TournamentStatus.Created), Item("other", "s2", 1, (int)TournamentStatus.Running));
            // The operator is given an empty permissions list.
            File.WriteAllText(path, $$"""{ "operators": [ { "user": "admin", "password": "secret", "permissions": [] } ], "objects": { "TTournamentTimelineItem": [ {{items}} ] } }""");
            var server = new ServerConnect("timeline-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(path));

            Assert.True(await server.Login("admin", "secret"));

            return server;
        }

        private static async Task Until(Func<bool> condition)
        {
            // The loop polls up to 100 times, 20 ms apart, about two seconds in all.
            for (var i = 0; i < 100 && !condition(); i++)
            {
                await Task.Delay(20);
            }

            // The condition is checked once more, so a timeout fails the test instead of passing
            // silently.
            Assert.True(condition());
        }

        [Fact]
        public async Task OpenedSettingShowsItsFinishedAndActiveStartsAndAsksToSaveBeforePlanning()
        {
            var server = await LogIn();
            var messenger = new Messenger();
            var saveRequests = 0;
            // Save requests are counted to prove that planning asks for a save exactly once.
            messenger.Register<ScheduleSaveRequestMessage>(this, message => saveRequests++);
            var viewModel = new TimeLineViewModel(messenger, new ScheduleTimelineRepository(server));
            var setting = new BLBaseTournamentSetting(new BLGUID(new BLBaseGUID("s1"), server)) { Status = TourneySettingStatus.Opened };

            // The time zone goes out before Load and SetTournamentSetting, so the rows are laid
            // out in UTC.
            messenger.Send(new TimeZoneChangeMessage(DateTimeZone.Utc));
            viewModel.Load(new TournamentSettingsBean { OperationType = OperationType.Edit });
            viewModel.SetTournamentSetting(setting);
            // Rows arrive asynchronously after the setting is set. The wait ends once the single
            // active row is there.
            await Until(() => viewModel.ActiveAndPlannedRows.Count == 1);

            Assert.Equal(new[] { "done1", "done2" }, viewModel.FinishedRows.Select(row => row.Id.Value).OrderBy(id => id));
            // Only the registering start of s1 is listed. The created item "new" and the other
            // setting's item are not.
            Assert.Equal(new[] { "run" }, viewModel.ActiveAndPlannedRows.Select(row => row.Id.Value));
            // HasMoreFinished is false because both finished items already fit in FinishedRows.
            Assert.Equal((true, true, false), (viewModel.IsActiveAndPlannedVisible, viewModel.IsLoadPlannedEnabled, viewModel.HasMoreFinished));

            viewModel.CalculateFutureStartsCommand.Execute(null);
            // On an opened setting, calculating future starts sends one
            // ScheduleSaveRequestMessage.
            Assert.Equal(1, saveRequests);
        }

        [Fact]
        public void PeriodicalEditsMarkTheTimelineChangedOnlyWhileEveryPartIsValid()
        {
            var messenger = new Messenger();
            var sent = new List<TimelineChangedMessage>();
            messenger.Register<TimelineChangedMessage>(this, sent.Add);
            // The repository is null because this test never loads from a server. Only messenger
            // traffic drives the view model.
            var viewModel = new TimeLineViewModel(messenger, null);

            viewModel.Load(new TournamentSettingsBean { OperationType = OperationType.Create });
            viewModel.SetTournamentSetting(new BLBaseTournamentSetting(null) { Status = TourneySettingStatus.Closed });
            messenger.Send(new TimeZoneChangeMessage(DateTimeZone.Utc));
            // The periodical schedule type is selected, then valid start and repeat parts are
            // sent, with the start message tokenised by SchedulePeriodTypes.Periodical.
            viewModel.OnScheduleTypeChanged(false);
            messenger.Send(new StartScheduleChangedMessage(true, null), SchedulePeriodTypes.Periodical);
            messenger.Send(new RepeatScheduleChangedMessage(true));

            // With the disable part not yet sent, the timeline counts as unchanged and has no
            // planned starts.
            Assert.Equal((false, false), (viewModel.IsScheduleChanged, viewModel.HasPlannedStarts));

            messenger.Send(new DisableScheduleChangedMessage(true));

            // Once all three parts are valid, the schedule is changed and has planned starts.
            // Active and planned rows stay hidden in Create mode.
            Assert.Equal((true, true, false), (viewModel.IsScheduleChanged, viewModel.HasPlannedStarts, viewModel.IsActiveAndPlannedVisible));

            // Making the start part invalid and switching the schedule type back undoes both
            // flags.
            messenger.Send(new StartScheduleChangedMessage(false, null), SchedulePeriodTypes.Periodical);
            viewModel.OnScheduleTypeChanged(true);

            Assert.Equal((false, false), (viewModel.IsScheduleChanged, viewModel.HasPlannedStarts));
            // Over the whole sequence, five TimelineChangedMessage instances were sent with
            // IsRecalculating set.
            Assert.Equal(5, sent.Count(message => message.IsRecalculating));
        }
    }
}
