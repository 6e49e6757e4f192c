/*
 * Tests the poker timeouts and other-settings editor. Values flow from the seeded
 * TCommonGameConfig through TimeoutsSettingsRepository, which turns stored milliseconds and
 * minutes into TimeSpans. They then reach PokerTimeoutsSettingsViewModel, which shows times as
 * decimal seconds or minutes and the cashout equity as a percentage, and go back the same way on
 * save. The report row read through the descriptor's loading method confirms what reached the
 * server. One test drives the KO animation view model alone: an upload reaches the config at once,
 * while time and enabled reach it only on Save.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.View;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList;
using Xunit;

namespace ServiceManager.Tests
{
    public class PokerTimeoutsTests
    {
        [Fact]
        public async Task OtherSettingsEditSavesTheTimeoutsAndRefusesNegativeTimesAnEquityOver100AndNoReminderPeriod()
        {
            var seed = Path.GetTempFileName();

            // Only the delay between hands and the KO animation time are set. Equity is stored as
            // a fraction, and the ticket reminder uses period 3 with template t1.
            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "features": [ "TICKETS", "EMAIL_NOTIFICATION", "ALL_IN_CASHOUT" ],
                  "objects": {
                    "TCommonGameConfig": [ {
                      "timeConfig": { "delayBetweenHandsMillis": 1500 }, "animationConfigs": { "bustedKo": { "timeMillis": 2500 }, "bustedNonKo": {}, "bombPot": {} }, "allInCashoutPlayerEquity": 0.25,
                      "ticketExpirationReminderConfig": { "period": 3, "periodUnit": { "id": "day" }, "template": { "id": { "id": "t1" }, "name": "Reminder" } } } ]
                  }
                }
                """);
            var server = new ServerConnect("timeouts-" + Guid.NewGuid(), "local", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            var descriptor = new PokerGamesFolder().ReportTree.OfType<PokerTimeoutsSettingsDescriptor>().Single();
            // Every service the view model needs is built on the same logged-in connection.
            var viewModel = new PokerTimeoutsSettingsViewModel(new TimeoutsSettingsRepository(server), new MessageTemplateNavigationService(server), new FeaturesService(server), new SessionContext(server));
            var saved = new TaskCompletionSource<bool>();

            Assert.Equal(typeof(EditPokerTimeoutsSettingsAction), descriptor.DefaultActionType);
            viewModel.Saved += saved.SetResult;
            await viewModel.Load();

            var delay = viewModel.Timeouts.Single(timeout => timeout.Caption == "Delay between hands");

            // Stored values as shown: 1500 ms is 1.5 seconds, equity 0.25 is 25 percent, and the
            // reminder period stays 3.
            Assert.Equal((1.5m, 25m, 3), (delay.Value, viewModel.AllInCashoutPlayerEquity, viewModel.ReminderPeriod));

            // Three invalid inputs: a negative time, equity over 100 and a zero reminder period.
            delay.Value = -1;
            viewModel.AllInCashoutPlayerEquity = 101;
            viewModel.ReminderPeriod = 0;

            Assert.False(viewModel.Validate());
            // Each rejected value yields exactly one error on its own property, and Validate
            // reports failure.
            Assert.Equal((1, 1, 1), (delay.GetErrors(nameof(delay.Value)).Count, viewModel.GetErrors(nameof(viewModel.AllInCashoutPlayerEquity)).Count, viewModel.GetErrors(nameof(viewModel.ReminderPeriod)).Count));

            delay.Value = 4;
            viewModel.AllInCashoutPlayerEquity = 40;
            viewModel.ReminderPeriod = 5;
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);

            var row = (BLPokerTimeoutsSettings)(await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType)).Objects.Single();

            // The 4 seconds entered come back from the row as a TimeSpan, and the reminder period
            // as 5.
            Assert.Equal((TimeSpan.FromSeconds(4), 5), (row.DelayBetweenHands, row.Notification.Period));
        }

        [Fact]
        public async Task OtherSettingsOfTheShippedServerEditTheKickFromBoostInMinutes()
        {
            var server = await StandInLogin.LogIn(StandInLogin.ShippedSeed);
            var descriptor = new ServerExplorerDescriptor().ReportTree.OfType<PokerGamesFolder>().Single().ReportTree.OfType<PokerTimeoutsSettingsDescriptor>().Single();
            var viewModel = new PokerTimeoutsSettingsViewModel(new TimeoutsSettingsRepository(server), new MessageTemplateNavigationService(server), new FeaturesService(server), new SessionContext(server));
            var saved = new TaskCompletionSource<bool>();

            viewModel.Saved += saved.SetResult;
            await viewModel.Load();

            // The shipped seed shows kick-from-boost in minutes, starting at 5.
            var boost = viewModel.Timeouts.Single(timeout => timeout.Caption == "Kick inactive players from boost after");

            Assert.Equal(("min", 5m), (boost.Unit, boost.Value));
            boost.Value = 90;
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);

            var row = (BLPokerTimeoutsSettings)(await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType)).Objects.Single();

            // The row keeps this value in minutes, so 90 entered reads back as 90.
            Assert.Equal(90, row.KickInactivePlayersFromBoost);
        }

        [Fact]
        public void KoAnimationUploadsAtOnceResetsToTheDefaultAndSavesItsTimeInSeconds()
        {
            // Default animation file f0 with a time of 2500 ms; the view model shows it as 2.5
            // seconds.
            var config = new AnimationConfig(new FileStorageItem(new BLBaseGUID("f0"), "default.zip", new byte[] { 1 })) { Enabled = true, Time = TimeSpan.FromMilliseconds(2500) };
            var viewModel = new BustedPlayerAnimationKoTournamentsViewModel();
            var upload = Path.Combine(Path.GetTempPath(), "ko-" + Guid.NewGuid() + ".zip");

            File.WriteAllBytes(upload, new byte[] { 7 });
            viewModel.Init(config);

            Assert.Equal((2.5m, "default.zip", "f0"), (viewModel.Time, viewModel.FileName, viewModel.FileId));

            // Uploading puts the file's bytes into the config straight away, so IsDefault turns
            // false before any Save.
            viewModel.UploadFileCommand.Execute(upload);

            Assert.Equal((false, Path.GetFileName(upload)), (config.IsDefault, viewModel.FileName));
            Assert.Equal(new byte[] { 7 }, config.File.Bytes);

            // Reset restores the default file. The new time and the disabled state reach the
            // config only on Save, where 1.5 seconds becomes 1500 ms.
            viewModel.ResetFileCommand.Execute(null);
            viewModel.Time = 1.5m;
            viewModel.Enabled = false;
            viewModel.Save();

            Assert.Equal((true, "default.zip", TimeSpan.FromMilliseconds(1500), false), (config.IsDefault, viewModel.FileName, config.Time, config.Enabled));
        }
    
        [Fact]
        public async Task RepositoryReadsMinutesAndMillisecondsAndSavesWhatWasEdited()
        {
            var seed = Path.GetTempFileName();

            // Same as the first seed, plus 5 minutes for kick-from-boost and an enabled KO
            // animation. No buy-chips time is given, so TimeToBuyChips reads as null.
            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "features": [ "TICKETS", "EMAIL_NOTIFICATION" ],
                  "objects": {
                    "TCommonGameConfig": [ {
                      "timeConfig": { "delayBetweenHandsMillis": 1500, "kickInactivePlayersFromBoostAfterMinutes": 5 },
                      "animationConfigs": { "bustedKo": { "enabled": true, "timeMillis": 2500 }, "bustedNonKo": {}, "bombPot": {} },
                      "allInCashoutPlayerEquity": 0.25,
                      "ticketExpirationReminderConfig": { "period": 3, "periodUnit": { "id": "day" }, "template": { "id": { "id": "t1" }, "name": "Reminder" } } } ]
                  }
                }
                """);

            var server = new ServerConnect("timeouts-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            var repository = new TimeoutsSettingsRepository(server);
            var config = (await repository.GetPokerTimeoutSettings()).Value;

            // At repository level equity stays a fraction, 0.25, unlike the 25 the view model
            // shows.
            Assert.Equal((TimeSpan.FromSeconds(1.5), TimeSpan.FromMinutes(5), 0.25m), (config.DelayBetweenHands, config.KickInactivePlayersFromBoostAfterTime, config.AllInCashoutPlayerEquity));
            Assert.Equal((true, TimeSpan.FromSeconds(2.5)), (config.BustedPlayerAnimationKoTournaments.Enabled, config.BustedPlayerAnimationKoTournaments.Time));
            Assert.Null(config.TimeToBuyChips);
            Assert.Equal("Reminder", config.TicketExpirationReminderConfig.Template.Name);

            // Only three fields change; the saved result must keep every other field as it was.
            config.DelayBetweenHands = TimeSpan.FromSeconds(3);
            config.KickInactivePlayersFromBoostAfterTime = TimeSpan.FromMinutes(10);
            config.TicketExpirationReminderConfig.Period = 7;

            Assert.True((await repository.SetPokerTimeoutSettings(config)).IsLoaded);

            var saved = (await repository.GetPokerTimeoutSettings()).Value;

            Assert.Equal((TimeSpan.FromSeconds(3), TimeSpan.FromMinutes(10), 0.25m, 7), (saved.DelayBetweenHands, saved.KickInactivePlayersFromBoostAfterTime, saved.AllInCashoutPlayerEquity, saved.TicketExpirationReminderConfig.Period));
            // Fields left unedited, the reminder template and the KO animation time, come back
            // unchanged.
            Assert.Equal(("t1", TimeSpan.FromSeconds(2.5)), (saved.TicketExpirationReminderConfig.Template.Id.Value, saved.BustedPlayerAnimationKoTournaments.Time));
            Assert.Null(saved.TimeToBuyChips);

            // A descriptor built on its own reads the same row. That row gives kick-from-boost as
            // whole minutes, here 10.
            var descriptor = new PokerTimeoutsSettingsDescriptor();
            var row = (BLPokerTimeoutsSettings)(await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType)).Objects.Single();

            Assert.Equal((TimeSpan.FromSeconds(3), 10, true, 7), (row.DelayBetweenHands, row.KickInactivePlayersFromBoost, row.BustedKoAnimation, row.Notification.Period));
        }
    }
}
