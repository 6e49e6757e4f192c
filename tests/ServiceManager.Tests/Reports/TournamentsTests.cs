/*
 * Tests for tournament reports, fee and overlay descriptors, actions, and setting view models.
 * Most tests seed a JSON file with operators, optional permissions or features, and object lists,
 * then log a ServerConnect into a ServerStandIn built on it. Each then finds a descriptor by
 * walking ServerExplorerDescriptor and PokerGamesFolder report trees, loads rows through
 * CommManagersTests.OpenList or SimplifiedServiceCall, drives an action or view model, and reopens
 * the list to see that the server kept the change. A save is awaited through a
 * TaskCompletionSource attached to Saved before SaveCommand runs. The windfall and deal-making
 * tests use view models with no server.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Promotions;
using Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Players;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.SitNGo;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments.EnableTournamentSchedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.StandIn;
using DevExpress.Mvvm;
using Xunit;

namespace ServiceManager.Tests
{
    public class TournamentsTests
    {
        /// <summary>
        /// Builds money in wallet w1. The seeds map w1 through their wallet dictionaries to the
        /// code USD, so 12.5 formats as "12.50 USD".
        /// </summary>
        private static Money Usd(decimal amount)
        {
            return new Money(amount, new BLBaseGUID("w1"));
        }

        [Fact]
        public async Task TournamentPlayersReportShowsEachPlayerUnderItsTournamentName()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": { "TTournamentPlayer": [ { "guid": { "id": "p1" }, "name": "Sunday Million" }, { "guid": { "id": "p2" }, "name": "Daily Turbo" } ] } }
                """);
            var server = new ServerConnect("players-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            var descriptor = new PokerGamesFolder().ReportTree.OfType<TournamentPlayersDescriptor>().Single();

            // The players report's loading method takes no arguments.
            var list = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var rows = list.Objects.Cast<BLTournamentPlayers>().ToList();

            Assert.Equal(new[] { "Sunday Million", "Daily Turbo" }, rows.Select(row => row.TournamentName));
            // Rows are ordered by TournamentName first.
            Assert.Equal("TournamentName", rows[0].GetOrderProperties()[0]);
        }

        [Fact]
        public async Task ActualOverlayShowsADashUnlessTheHouseSpentAndFeesListReturnedFeesOnlyWhenThereAreSome()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": { "TDictionary": [
                    { "name": "DYID_WALLET_TYPES", "items": [ { "id": { "id": "w1" }, "value": "US dollar" } ] },
                    { "name": "DYID_WALLET_CURRENCY_CODES", "items": [ { "id": { "id": "w1" }, "value": "USD" } ] },
                    { "name": "DYID_WALLET_ATTRIBUTES", "items": [ { "id": { "id": "w1" }, "value": "1" } ] } ] } }
                """);
            var server = new ServerConnect("sng-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            // Setting the invariant culture fixes '.' as the decimal separator in the formatted
            // amounts checked below.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The formatters take a row as context, and this minimal Row supplies just the
            // logged-in server.
            var row = new Row(server);
            IReportPropertyDescriptor overlay = new ActualOverlayDetailsReportPropertyDescriptor();
            IReportPropertyDescriptor fees = new ActualFeesDetailsReportPropertyDescriptor();

            // The arguments read as (house spent, total overlay, overlay fees). Here 20 - 20 = 0,
            // so the value shows as a dash.
            Assert.Equal("-", overlay.FormatValue(new ActualOverlayDetails(Usd(0), Usd(20), Usd(20)), row));
            // 20 total overlay minus 7.5 overlay fees leaves 12.5, so "12.50 USD" is shown.
            Assert.Equal("12.50 USD", overlay.FormatValue(new ActualOverlayDetails(Usd(12.5m), Usd(20), Usd(7.5m)), row));
            Assert.EndsWith("+ 20.00 USD total overlay" + Environment.NewLine + "- 7.50 USD overlay fees", overlay.FormatDescription(new ActualOverlayDetails(Usd(12.5m), Usd(20), Usd(7.5m)), row));
            // For fees, 50 total - 7.5 overlay - 0 remaining = 42.5. The remaining-players line is
            // left out because it is zero, so the description ends at the overlay line.
            Assert.EndsWith("- 7.50 USD overlay fees", fees.FormatDescription(new ActualFeesDetails(Usd(42.5m), Usd(50), Usd(7.5m), Usd(0)), row));
            // With 3 remaining players' fees, 50 - 7.5 - 3 = 39.5, and a second line lists those
            // fees after the overlay fees.
            Assert.EndsWith("- 7.50 USD overlay fees" + Environment.NewLine + "- 3.00 USD remaining players fees", fees.FormatDescription(new ActualFeesDetails(Usd(39.5m), Usd(50), Usd(7.5m), Usd(3)), row));
        }

        [Fact]
        public async Task SitNGoHistoryOfPokerGamesListsPlayedSitNGosWithTheirActualFeesInTheSessionsTournamentWallet()
        {
            var path = Path.GetTempFileName();
            // t1 carries fee amounts with no wallet and a payout type matching the CashByPlace
            // constant. t2 has no fees. The WalletPocket constant names w1, which the dictionaries
            // turn into USD.
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "WalletPocket", "name": "Wallet", "id": { "id": "w1" } }, { "group": "PayoutStructureTypes", "name": "CashByPlace", "id": { "id": "cash" } } ],
                    "TDictionary": [
                      { "name": "DYID_WALLET_TYPES", "items": [ { "id": { "id": "w1" }, "value": "US dollar" } ] },
                      { "name": "DYID_WALLET_CURRENCY_CODES", "items": [ { "id": { "id": "w1" }, "value": "USD" } ] },
                      { "name": "DYID_WALLET_ATTRIBUTES", "items": [ { "id": { "id": "w1" }, "value": "1" } ] } ],
                    "TPokerTournamentHistory": [
                      { "guid": { "id": "t1" }, "name": "Turbo 6", "status": 7, "payoutTableType": { "id": "cash" }, "totalFee": { "amount": 50 }, "overlayFee": { "amount": 7.5 }, "actualFee": { "amount": 42.5 } },
                      { "guid": { "id": "t2" }, "name": "Heads-up", "status": 5, "registered": 2, "minPlayers": 2 } ] } }
                """);
            var server = new ServerConnect("sng-history-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The descriptor is reached through the explorer tree, so the test also shows that it
            // is registered under poker games.
            var descriptor = new ServerExplorerDescriptor().ReportTree.OfType<PokerGamesFolder>().Single().ReportTree.OfType<SitNGoHistoryDescriptor>().Single();
            var properties = new SitNGoHistoryReportPropertiesDescriptor();
            properties.Configure();

            // Rows keep the seed's order.
            var rows = CommManagersTests.OpenList(descriptor, server).Cast<BLSitNGoHistory>().ToList();

            Assert.Equal(new[] { "Turbo 6", "Heads-up" }, rows.Select(row => row.NameLink.ToString()));
            Assert.Equal(ExplorerType.SITNGO_EXPLORER_ID, rows[0].NameLink.Explorer);
            // The amount is formatted with the row's ServerFormatProvider. The fee's wallet comes
            // from the session constant, since the seed gave none.
            Assert.Equal("42.50 USD", rows[0].ActualFees.Value.ToString(null, rows[0].ServerFormatProvider));
            Assert.EndsWith("- 7.50 USD overlay fees", properties.GetPropertyDescriptor("ActualFees").FormatDescription(rows[0].ActualFees, rows[0]));
            // Only t1 has an overlay fee, so only its overlay details are in overlay state.
            Assert.Equal((true, false), (rows[0].OverlayDetails.IsOverlayState, rows[1].OverlayDetails.IsOverlayState));
            Assert.Equal((true, false), (rows[0].TotalEntriesForPaytable.IsCashByPlace, rows[1].TotalEntriesForPaytable.IsCashByPlace));
            // With no fees seeded, t2's returned fee is zero in the session wallet w1. Its total
            // entries come from the registered count of 2.
            Assert.Equal((0m, "w1", 2), (rows[1].ActualFees.ReturnedFee.Value, rows[1].ActualFees.ReturnedFee.Wallet.Value, rows[1].TotalEntries.Value));
        }

        [Fact]
        public async Task ContestSettingsOfPromotionsEnableOnlyADisabledSettingAndShowItEnabledAfterward()
        {
            var path = Path.GetTempFileName();
            // The operator holds the enable permission. c1 has no enabled field, so it starts
            // disabled, and c2 starts enabled.
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Enable contest setting" ] } ],
                  "objects": { "TContestSetting": [ { "guid": { "id": "c1" }, "name": "Weekly race" }, { "guid": { "id": "c2" }, "name": "Daily race", "enabled": true } ] } }
                """);
            var server = new ServerConnect("contests-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            var descriptor = new ServerExplorerDescriptor().ReportTree.OfType<PromotionsFolder>().Single().ReportTree.OfType<ContestSettingsDescriptor>().Single();
            var rows = CommManagersTests.OpenList(descriptor, server).Cast<BLContestSetting>().ToList();
            var action = (IAction)descriptor.ActionTree.OfType<EnableContestSettingAction>().Single();

            // The action is usable only on the disabled setting.
            Assert.Equal((ActionState.Normal, ActionState.Disabled), (action.CheckActionState(new ActionArgs(new SelectionController(rows[0]))), action.CheckActionState(new ActionArgs(new SelectionController(rows[1])))));

            var viewModel = EnableContestSettingAction.CreateViewModel(rows[0], new SelectionController(rows[0]));
            var saved = new TaskCompletionSource<bool>();
            // Saved is subscribed before SaveCommand runs, so a save that finishes quickly is not
            // missed.
            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // Reopening the list reads back from the server, where both settings are now enabled.
            Assert.Equal(new[] { true, true }, CommManagersTests.OpenList(descriptor, server).Cast<BLContestSetting>().Select(row => row.Enabled));
        }

        [Fact]
        public async Task CreatedWindfallSettingNeedsANameAndIsKeptByTheServerWithItsCheckedOptions()
        {
            var path = Path.GetTempFileName();
            // The DEAL_MAKING feature makes the deal-making option visible. The additional-options
            // dictionary lists g1 and g2 but not g3.
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret" } ], "features": [ "DEAL_MAKING" ],
                  "objects": { "TDictionary": [
                    { "name": "DYID_POKER_GAME_TYPES", "items": [ { "id": { "id": "g1" }, "value": "Hold'em" }, { "id": { "id": "g2" }, "value": "Omaha" }, { "id": { "id": "g3" }, "value": "Stud" } ] },
                    { "name": "DYID_POKER_ADDITIONAL_OPTIONS_GAME_TYPES", "items": [ { "id": { "id": "g1" }, "value": "" }, { "id": { "id": "g2" }, "value": "" } ] } ] } }
                """);
            var server = new ServerConnect("windfall-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            var viewModel = PokerWindfallSettingsViewModel.Create(server);
            var saved = new TaskCompletionSource<bool>();
            viewModel.Saved += saved.SetResult;

            Assert.Equal(new[] { "Deal-making", "Flipout", "Forced showdown" }, viewModel.Options.Select(option => option.OptionCaption));
            // The tooltip names the game types from the additional-options dictionary, Hold'em and
            // Omaha, and leaves out Stud.
            Assert.Equal("Available for Hold'em NL/PL and Omaha NL/PL tables", viewModel.Flipout.DisabledOptionTooltip);
            Assert.True(viewModel.DealMaking.OptionVisible);

            viewModel.Flipout.CheckOptionCommand.Execute(null);
            // Checking Flipout disables ForcedShowdown, as asserted below.
            viewModel.DealMaking.CheckOptionCommand.Execute(null);
            // A name of only whitespace must fail validation.
            viewModel.Name = " ";

            Assert.False(viewModel.ForcedShowdown.OptionEnabled);
            Assert.False(viewModel.Validate());

            // The trailing space is trimmed before the setting is saved, as the final assertion
            // shows.
            viewModel.Name = "Spin & Go ";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            Assert.NotNull(viewModel.Setting.Id);
            // Icm true and a 30-minute timeout were never set by this test. They come from
            // checking the deal-making option.
            Assert.Equal(("Spin & Go", true, false, true, true, 30), (viewModel.Setting.Name, viewModel.Setting.Flipout, viewModel.Setting.ForcedShowdown, viewModel.Setting.DealMakingSettings.Enabled, viewModel.Setting.DealMakingSettings.Icm, viewModel.Setting.DealMakingSettings.MakeDealTimeoutMinutes));
        }

        [Fact]
        public async Task MessageSentFromASitNGoHistoryRowReachesEachOfItsTablesAndItsChatHistory()
        {
            var path = Path.GetTempFileName();
            // Tables tb1 and tb2 belong to t1, and tb9 belongs to t9, so tb9 must not be listed.
            // tb1 already has one chat message.
            File.WriteAllText(path, """
                { "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "PayoutStructureTypes", "name": "CashByPlace", "id": { "id": "cash" } } ],
                    "TPokerTournamentHistory": [ { "guid": { "id": "t1" }, "name": "Turbo 6", "status": 4 } ],
                    "TPokerTournamentTable": [ { "guid": { "id": "tb1" }, "name": "Table 1", "tournament": { "id": "t1" } }, { "guid": { "id": "tb2" }, "name": "Table 2", "tournament": { "id": "t1" } }, { "guid": { "id": "tb9" }, "name": "Other", "tournament": { "id": "t9" } } ],
                    "TGameChatHistory": [ { "guid": { "id": "tb1" }, "name": "Table 1", "tournament": { "id": "t1" }, "messages": [ { "date": "2026-01-01T10:00:00Z", "sender": "ann", "text": "gl" } ] } ] } }
                """);
            var server = new ServerConnect("sng-chat-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));
            var descriptor = new SitNGoHistoryDescriptor();
            var row = CommManagersTests.OpenList(descriptor, server).Cast<BLSitNGoHistory>().Single();
            // The sit'n'go history offers exactly these two actions, in this order.
            Assert.Equal(new[] { "View chat history", "Send message to tables" }, descriptor.ActionTree.Select(action => action.GetCaption()));
            var send = SendMessageToTournamentTablesAction.CreateViewModel(row);
            var saved = new TaskCompletionSource<bool>();
            send.Saved += saved.SetResult;

            // Load fills the table list before the message is validated or sent.
            await send.Load();
            send.Message = " ";

            Assert.Equal(new[] { "Table 1", "Table 2" }, send.Tables.Select(table => table.Name));
            // A blank message fails validation.
            Assert.False(send.Validate());

            send.Message = "Break in 5 minutes";
            send.SaveCommand.Execute(null);
            Assert.True(await saved.Task);

            var history = ViewChatHistoryForTournamentAction.CreateViewModel(row);
            await history.Load();

            Assert.Equal("Sit'n'go Turbo 6", history.Caption);
            Assert.Equal(new[] { "All", "Table 1", "Table 2" }, history.FilteredTables.Select(table => table.TableName));
            // Index 0 is the "All" entry, so index 1 is Table 1. Each line starts with a bracketed
            // prefix, and the text after "] " is kept. The new message comes after the seeded one,
            // sent as the logged-in operator.
            Assert.Equal(new[] { "ann: gl", "admin: Break in 5 minutes" }, history.FilteredTables[1].ChatMessages.Split('\n').Select(line => line.Substring(line.IndexOf("] ") + 2)));
            // Table 2 had no history before and now ends with the sent message.
            Assert.EndsWith("admin: Break in 5 minutes", history.FilteredTables[2].ChatMessages);
        }

        /// <summary>
        /// Splices the given setting objects into the seed's settings array, where an empty string
        /// gives an empty list. It returns a logged-in server and the settings descriptor found in
        /// the explorer tree.
        /// </summary>
        private static async Task<(ServerConnect, TournamentSettingsDescriptor)> SettingsServer(string settings)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, $$"""
                { "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Enable tournament schedule" ] } ],
                  "objects": { "TTournamentSetting": [ {{settings}} ] } }
                """);
            var server = new ServerConnect("tournament-settings-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));
            Assert.True(await server.Login("admin", "secret"));

            return (server, new ServerExplorerDescriptor().ReportTree.OfType<PokerGamesFolder>().Single().ReportTree.OfType<TournamentSettingsDescriptor>().Single());
        }

        [Fact]
        public async Task CreatedSitNGoSettingNeedsANameAndJoinsTheSettingsListWithItsScheduleDisabled()
        {
            var (server, descriptor) = await SettingsServer("");
            // With true as the second argument, the view model titles itself as a sit'n'go setting
            // and starts in create mode.
            var viewModel = TournamentSettingViewModel.Create(server, true);
            var saved = new TaskCompletionSource<bool>();
            viewModel.Saved += saved.SetResult;

            Assert.Equal(("Sit'n'go setting", true, false), (viewModel.Title, viewModel.TimeLine.IsCreateMode, viewModel.TimeLine.IsActiveAndPlannedVisible));

            viewModel.Name = "";
            // An empty name fails validation.
            Assert.False(viewModel.Validate());

            viewModel.Name = "Turbo 6";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            var row = CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().Single();
            // The saved setting is listed as a sit'n'go and starts with the Disabled status.
            Assert.Equal(("Turbo 6", "Sit'n'go", TourneySettingStatus.Disabled), (row.Name, row.Kind, row.Status));
            // The guid given on save matches the guid the server lists.
            Assert.Equal(viewModel.Setting.Guid, row.Guid);
        }

        /// <summary>
        /// The planned starts of a schedule (Daily Deepstack) are not opened here: the timeline's tooltips need WPF.
        /// </summary>
        [Fact]
        public async Task ARowOfTheShippedServerOpensItsSettingWithItsTournamentsAndSavesItsName()
        {
            // Logs into a ServerStandIn built from the ShippedSeed instead of a seed written here.
            var server = await StandInLogin.LogIn(StandInLogin.ShippedSeed);
            var descriptor = new ServerExplorerDescriptor().ReportTree.OfType<PokerGamesFolder>().Single().ReportTree.OfType<TournamentSettingsDescriptor>().Single();
            var rows = CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().ToList();
            var sunday = rows.Single(row => row.Name == "Sunday Million");
            var viewModel = EditTournamentSettingAction.CreateViewModel(sunday, new SelectionController(sunday));
            var saved = new TaskCompletionSource<bool>();

            Assert.Equal(typeof(EditTournamentSettingAction), descriptor.DefaultActionType);
            // The daily setting's periodical schedule repeats once a day.
            Assert.Equal(TimeSpan.FromDays(1), ((BLBasePeriodicalSchedule)rows.Single(row => row.Name == "Daily Deepstack").Schedule).RepeatPeriod.ToTimeSpan());
            // The timeline loads asynchronously, so the test waits until both finished tournaments
            // are in.
            WinFormsContext.WaitFor(() => viewModel.TimeLine.FinishedRows.Count == 2);
            Assert.Equal(new[] { "tt-sunday-1", "tt-sunday-2" }, viewModel.TimeLine.FinishedRows.Select(row => row.Id.Value).OrderBy(id => id));
            Assert.False(viewModel.TimeLine.IsCreateMode);

            viewModel.Name = "Sunday Million II";
            // Saved is attached only after the load wait, but still before SaveCommand runs.
            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);
            // The setting is found again by its guid ts-sunday, so the rename is checked on the
            // same setting.
            Assert.Equal("Sunday Million II", CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().Single(setting => setting.Guid.Value == "ts-sunday").Name);
        }

        [Fact]
        public async Task EnableScheduleOfTheSettingsListStartsTheScheduleOfASettingNotOpenedYet()
        {
            // s1 and s2 are seeded with different status values. Only s1 passes the enable
            // action's check below.
            var (server, descriptor) = await SettingsServer("""{ "guid": { "id": "s1" }, "name": "Sunday", "status": 2 }, { "guid": { "id": "s2" }, "name": "Daily", "status": 0 }""");
            var rows = CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().ToList();
            var action = (IAction)descriptor.ActionTree.OfType<EnableTournamentScheduleAction>().Single();

            Assert.Equal((ActionState.Normal, ActionState.Disabled), (action.CheckActionState(new ActionArgs(new SelectionController(rows[0]))), action.CheckActionState(new ActionArgs(new SelectionController(rows[1])))));

            var viewModel = EnableTournamentScheduleAction.CreateViewModel(rows[0], new SelectionController(rows[0]));
            var saved = new TaskCompletionSource<bool>();
            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // First reads s1, relying on the list keeping the seed's order.
            var sunday = CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().First();
            // Enabling opens the setting and stamps its schedule start date.
            Assert.Equal((TourneySettingStatus.Opened, true), (sunday.Status, sunday.ScheduleStartedDate.HasValue));
        }

        [Fact]
        public async Task SatelliteSeriesCreatesASitNGoSatelliteThroughItsLogicAndTheListShowsItsKind()
        {
            var (server, descriptor) = await SettingsServer("");
            // The poker folder is picked by its caption among the explorer's action folders.
            var poker = new ServerExplorerDescriptor().ActionTree.OfType<ActionFolder>().Single(folder => folder.GetCaption() == "Poker games");
            // The satellite series action's children are the two satellite creators, in caption
            // order.
            var series = poker.ActionTree.OfType<CreateSatelliteSeriesAction>().Single().ActionTree.Cast<CreateSatelliteAction>().ToList();

            Assert.Equal(new[] { "Regular tournament satellite", "Sit'n'go satellite" }, series.Select(action => action.GetCaption()));

            // Entry 1 is the sit'n'go creator. Its logic, built for the server, makes the view
            // model.
            var viewModel = series[1].CreateLogic(server).CreateViewModel();
            var saved = new TaskCompletionSource<bool>();
            viewModel.Saved += saved.SetResult;
            viewModel.Name = "Satellite to Sunday";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // The settings list shows the new setting's kind, proving the save went through the
            // satellite logic.
            Assert.Equal("Sit'n'go satellite", CommManagersTests.OpenList(descriptor, server).Cast<BLBaseTournamentSetting>().Single().Kind);
        }

        [Fact]
        public void WindfallFlipoutAndForcedShowdownExcludeEachOtherAndSaveOnlyTheCheckedOne()
        {
            var messenger = new Messenger();
            // Both view models share one messenger, which is how one of them can change the other.
            var flipout = new FlipoutAdditionalViewModel(messenger);
            var forcedShowdown = new ForcedShowdownAdditionalViewModel(messenger);
            var setting = new PokerWindfallSetting { Flipout = true, ForcedShowdown = false };
            var bean = new PokerWindfallSettingBean();

            flipout.Init(setting, bean);
            forcedShowdown.Init(setting, bean);

            // Flipout loads checked, which leaves ForcedShowdown disabled.
            Assert.Equal((true, false), (flipout.OptionChecked, forcedShowdown.OptionEnabled));

            flipout.OptionChecked = false;
            forcedShowdown.OptionChecked = true;
            // After the message with false, Flipout is disabled and ForcedShowdown stays checked.
            messenger.Send(new AllInOrFoldOptionCheckedMessage(false));

            Assert.Equal((false, true), (flipout.OptionEnabled, forcedShowdown.OptionChecked));

            var saved = new PokerWindfallSetting { Flipout = true };
            // Each Save writes its own flag, so the target's Flipout true is overwritten with
            // false.
            flipout.Save(saved);
            forcedShowdown.Save(saved);

            Assert.Equal((false, true), (saved.Flipout, saved.ForcedShowdown));

            // Switching to the Casino game meta type unchecks ForcedShowdown, so it saves false,
            // and Flipout is enabled again.
            forcedShowdown.GameMetaTypeChanged(GameMetaType.Casino);
            forcedShowdown.Save(saved);

            Assert.Equal((false, false, true), (forcedShowdown.OptionChecked, saved.ForcedShowdown, flipout.OptionEnabled));
        }

        [Fact]
        public void DealMakingKeepsOneDealTypeAndSavesARatioOnlyForThePrizePoolCondition()
        {
            var viewModel = new DealMakingAdditionalViewModel();
            var setting = new PokerWindfallSetting();
            setting.DealMakingSettings.Enabled = true;
            setting.DealMakingSettings.Equal = true;
            setting.DealMakingSettings.MakeDealTimeoutMinutes = 15;
            setting.DealMakingSettings.ProposedDealTimeoutSeconds = 5;

            // SetDefault, Init and Load run in this order, the same order as in the reload below.
            viewModel.SetDefault();
            viewModel.Init(setting, new PokerWindfallSettingBean { DealMakingFeatureEnabled = true });
            viewModel.Load();

            // The equal deal type loads from the setting. The prize-pool condition is off, and the
            // buy-in ratio starts at 1.
            Assert.Equal((true, true, false, false, 1m), (viewModel.OptionChecked, viewModel.DealTypeEqual, viewModel.DealTypeIcm, viewModel.ForPrizePoolChecked, viewModel.MinPrizePoolBuyInRatio));

            viewModel.DealTypeEqual = false;
            // Clicking with Equal cleared sets it back, so one deal type always stays selected.
            viewModel.ClickDealTypeEqualCommand.Execute(null);

            Assert.True(viewModel.DealTypeEqual);
            Assert.False(viewModel.Validate());
            // The proposed-deal timeout of 5 seconds is the only error.
            Assert.Single(viewModel.GetErrors("ProposedDealTimeoutSeconds"));

            viewModel.ProposedDealTimeoutSeconds = 20;
            viewModel.MinPrizePoolBuyInRatio = 0.5m;

            // With the timeout at 20 seconds, validation passes while the prize-pool condition
            // stays off.
            Assert.True(viewModel.Validate());

            var saved = new PokerWindfallSetting();
            viewModel.Save(saved);

            // The ratio is saved as 0 even though 0.5 was entered, because the prize-pool
            // condition is unchecked.
            Assert.Equal((true, true, 15, 20, 0m), (saved.DealMakingSettings.Enabled, saved.DealMakingSettings.Equal, saved.DealMakingSettings.MakeDealTimeoutMinutes, saved.DealMakingSettings.ProposedDealTimeoutSeconds, saved.DealMakingSettings.MinPrizePoolBuyInRatio));

            viewModel.ForPrizePoolChecked = true;

            // Once the prize-pool condition is checked, the 0.5 ratio fails validation.
            Assert.False(viewModel.Validate());

            // A bean without DealMakingFeatureEnabled makes Save write deal making as off, with a
            // zero timeout, even though the setting has it enabled.
            viewModel.Init(setting, new PokerWindfallSettingBean());
            viewModel.Load();
            viewModel.Save(saved);

            Assert.Equal((false, 0), (saved.DealMakingSettings.Enabled, saved.DealMakingSettings.MakeDealTimeoutMinutes));
        }
    
        /// <summary>
        /// A minimal report row whose only use is to give formatters a server. It has no caption
        /// and no order properties.
        /// </summary>
        private class Row : BLReportBase
        {
            public Row(IServer server) : base(server)
            {
            }

            public override string GetCaption()
            {
                return null;
            }

            public override string[] GetOrderProperties()
            {
                return new string[0];
            }
        }
    }
}
