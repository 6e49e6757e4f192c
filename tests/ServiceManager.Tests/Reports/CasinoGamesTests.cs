using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class CasinoGamesTests
    {
        /// <summary>
        /// Written once, when the class is first used, and read by every login in both classes of
        /// this file.
        /// </summary>
        internal static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "GameClientAppearanceGameTypeId", "name": "Casino", "id": { "id": "a0" } },
                      { "group": "GameClientAppearanceGameTypeId", "name": "Remote", "id": { "id": "a1" } },
                      { "group": "GameClientAppearanceGameTypeId", "name": "External", "id": { "id": "a2" } },
                      { "group": "GameClientAppearanceGamesListTypeId", "name": "LobbyTab", "id": { "id": "l0" } },
                      { "group": "GameClientAppearanceGamesListTypeId", "name": "TableBanners", "id": { "id": "l1" } },
                      { "group": "RemoteGameTypeIds", "name": "Bingo", "id": { "id": "r0" } },
                      { "group": "RemoteGameTypeIds", "name": "Casino", "id": { "id": "r1" } },
                      { "group": "RemoteGameTypeIds", "name": "Club", "id": { "id": "r2" } },
                      { "group": "RemoteGameTypeIds", "name": "External", "id": { "id": "r3" } },
                      { "group": "GamesConfigOptions", "name": "MachineLobby", "id": { "id": "o1" } },
                      { "group": "GamesConfigOptions", "name": "RoomLobby", "id": { "id": "o2" } },
                      { "group": "GameMetaTypes", "name": "Remote", "id": { "id": "m1" } } ],
                    "TDictionary": [ { "name": "DYID_WALLET_TYPES", "items": [ { "id": { "id": "w1" }, "value": "USD" } ] },
                                     { "name": "DYID_LANGUAGES", "items": [ { "id": { "id": "en" }, "value": "English" }, { "id": { "id": "de" }, "value": "German" } ] } ],
                    "TGamesClientAppearanceGamesListConfig": [ { "face": "Brand",
                      "tabs": [ { "guid": { "id": "t1" }, "names": [ { "language": { "code": "en" }, "value": "Top" } ], "games": [ { "id": "g1", "type": { "id": "a0" }, "name": "Lucky 7" } ] } ],
                      "banners": { "guid": { "id": "b1" }, "games": [ ] } } ],
                    "TGamesConfig": [ {
                      "casinoGames": [ { "name": "slots", "filterCategory": { "id": "c1" }, "options": [ { "id": "o1" } ] },
                                       { "name": "roulette", "filterCategory": { "id": "c1" } } ],
                      "gameFilterCategories": [ { "guid": { "id": "c1" }, "name": "Slots" } ],
                      "remoteSystems": [ { "guid": { "id": "s1" }, "name": "Acme" } ] } ],
                    "TPlayerGameSession": [ { "guid": { "id": "gs1" }, "gameSessionId": 7, "game": "slots", "wallet": { "id": "w1" }, "playerShortId": 12,
                      "gamer": { "guid": { "id": "p1" }, "login": "bob", "nickname": "Bobby" }, "gainLossAmount": { "amount": -40 }, "ipAddresses": [ "10.0.0.1", "10.0.0.2" ] } ],
                    "TRemoteGameSettings": [
                      { "guid": { "id": "rg1" }, "name": "Keno", "remoteGameType": { "id": "r1" }, "walletType": { "id": "w1" }, "remoteSystemId": { "id": "s1" }, "enabled": true },
                      { "guid": { "id": "ext1" }, "name": "Dice", "remoteGameType": { "id": "r3" }, "remoteSystemId": { "id": "s1" }, "externalGameId": "d-1" } ],
                    "TCasinoGameConfigAndStats": [
                      { "guid": { "id": "g1" }, "gameName": "slots", "tableName": "Lucky 7", "wallet": { "id": "w1" }, "sessionsCount": 3, "gameBank": { "amount": 500 } },
                      { "guid": { "id": "g2" }, "gameName": "roulette", "tableName": "Red", "wallet": { "id": "w1" } } ],
                    "TCasinoGameSettings": [ { "guid": { "id": "g1" }, "name": "Lucky 7", "category": { "id": "c1" }, "parameters": [ {
                      "walletType": { "id": "w1" }, "doubleUp": true, "minimumReelSpinTime": 2, "payoutPercent": { "value": 95, "availableValues": [ 90, 95 ] },
                      "autoplay": { "enabled": true, "maximumSpins": [ 10, 20 ], "singleWinLimits": { "enabled": true, "limits": [ 100 ] }, "totalLossLimits": { "limits": [ ] } } } ] },
                      { "guid": { "id": "g2" }, "name": "Red", "category": { "id": "c1" }, "face": "Brand" } ]
                  }
                }
                """);

            return path;
        }

        internal static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath);
        }

        internal static async Task<List<CasinoGamesReport>> LoadGames(IServer server)
        {
            // The folder must contain exactly one CasinoGamesDescriptor, or Single throws; its
            // loading method takes no arguments.
            var descriptor = new CasinoGamesFolder().ReportTree.OfType<CasinoGamesDescriptor>().Single();
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);

            return result.Objects.Cast<CasinoGamesReport>().ToList();
        }

        internal static async Task Save(GameSettingsViewModel viewModel)
        {
            // SetResult throws if Saved is raised a second time, so a save is expected to report
            // once.
            var saved = new TaskCompletionSource<bool>();

            // Saved is subscribed before the command runs, so a save that finishes at once is not
            // missed.
            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);
        }

        [Fact]
        public async Task GamesListOpensAGamesSettingsOfItsWalletAndSavesThem()
        {
            var server = await LogIn();
            var row = (await LoadGames(server)).Single(game => game.Caption == "Lucky 7");

            // Category comes from filter category c1 (Slots) and currency from wallet w1 (USD);
            // SessionsCount is 3 and enabled.
            Assert.Equal(("Slots", "USD", "3", true), (row.Category, row.CurrencyCode, row.SessionsCount.ToString(), row.SessionsCount.IsEnabled));

            // The factory is asked for the casino kind of settings, for this game and its wallet.
            var viewModel = new GameSettingsViewModelFactory(server).Create(CasinoGameClientAppearanceType.Casino, row.Guid, row.Wallet);

            await viewModel.Load();
            // 95, doubleUp true, maximum spins [10, 20] shown as "10,20" and the enabled
            // single-win limit 100 all come from the seed.
            Assert.Equal((95, true, "10,20", "100", true), (viewModel.PayoutPercent, viewModel.DoubleUp, viewModel.MaximumSpins.ValueString, viewModel.SingleWinLimits.ValueString, viewModel.SingleWinLimits.IsChecked));

            viewModel.PayoutPercent = 90;
            // "x" is not a number; after saving, only 5 and 50 remain.
            viewModel.MaximumSpins.ValueString = "5,x,50";
            viewModel.TotalLossLimits.IsChecked = true;
            // Total loss limits are switched on and given 200, where the seed had them off and
            // empty.
            viewModel.TotalLossLimits.ValueString = "200";
            await Save(viewModel);

            // The saved settings are read back through the repository, not from the view model.
            var saved = (await new CasinoGamesSettingsRepository(server).GetCasinoGameSettings(row.Guid)).Value.Parameters.Single();

            Assert.Equal((90, "5,50", true, "200"), (saved.PayoutPercent, string.Join(",", saved.Autoplay.MaximumSpins), saved.Autoplay.TotalLossLimits.Enabled, string.Join(",", saved.Autoplay.TotalLossLimits.Limits)));
        }

        [Fact]
        public async Task SettingsAreRefusedWithAnEmptyLimitOfAnEnabledAutoplayOrANegativeReelTime()
        {
            var server = await LogIn();
            var row = (await LoadGames(server)).Single(game => game.Caption == "Lucky 7");
            var viewModel = new GameSettingsViewModelFactory(server).Create(CasinoGameClientAppearanceType.Casino, row.Guid, row.Wallet);

            await viewModel.Load();

            // An empty total loss limit is allowed while that limit is switched off.
            viewModel.TotalLossLimits.ValueString = "";
            Assert.True(viewModel.Validate());

            viewModel.TotalLossLimits.IsChecked = true;
            // Once switched on, the empty limit makes the settings invalid.
            Assert.False(viewModel.Validate());

            viewModel.TotalLossLimits.ValueString = "200";
            // Autoplay is enabled in the seed, so an empty maximum spins list is refused too.
            viewModel.MaximumSpins.ValueString = "";
            Assert.False(viewModel.Validate());

            viewModel.MaximumSpins.ValueString = "10";
            // A negative minimum reel time is refused, while zero, set next, passes.
            viewModel.MinimumReelSpinTime = -1;
            Assert.False(viewModel.Validate());

            viewModel.MinimumReelSpinTime = 0;
            Assert.True(viewModel.Validate());
        }

        [Fact]
        public async Task LobbyTabGetsAnOfferedGameAndANewNameButNotAnEmptyOne()
        {
            var server = await LogIn();
            // The lobby appearance descriptor comes from the same folder tree as the games list.
            var descriptor = new CasinoGamesFolder().ReportTree.OfType<CasinoGameAppearanceDescriptor>().Single();

            // Reloads the tabs on each call as (face, caption, number of games).
            async Task<List<(string, string, int)>> LoadTabs() => (await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType))
                .Objects.Cast<CasinoGameAppearanceReport>().Select(row => (row.Face, row.CasinoTab.Caption, row.Total)).ToList();

            // Top holds its one game; the banner entry has no name in the seed, so it shows its
            // type's default caption and no games.
            Assert.Equal(new[] { ("Brand", "Top", 1), ("Brand", "Casino banners at poker table", 0) }, await LoadTabs());

            var top = new CasinoTabContent("Top", GameClientAppearanceGamesListType.LobbyTab);
            var viewModel = new ManageCasinoTabViewModel("Brand", top, new SessionContext(server), new CasinoGameAppearancesRepository(server), new GameSettingsViewModelFactory(server));

            await viewModel.Load();
            // Games are grouped as casino games and then one group per remote system, here Acme.
            Assert.Equal(new[] { "Casino", "Acme" }, viewModel.GameGroups.Select(group => group.GroupName));
            // Red, the second casino game, is offered for a tab that so far holds only Lucky 7.
            viewModel.GameToAdd = viewModel.GameGroups[0].GameIds.Single(game => game.Caption == "Red");
            viewModel.AddGameCommand.Execute(null);

            // Adding runs in the background, so this polls up to 100 times 50 ms, five seconds,
            // for the second game to appear.
            for (var tries = 0; tries < 100 && viewModel.Games.Count < 2; tries++)
            {
                await Task.Delay(50);
            }

            Assert.Equal(new[] { "Lucky 7", "Red" }, viewModel.Games.Select(game => game.Name));

            viewModel.Names.LocalizedContentViewModels[0].Text = " ";
            // A name made of a space counts as empty and the tab is refused.
            Assert.False(viewModel.Validate());

            // With the first name still blank and the second one set to Oben, the save goes
            // through and the tab is listed as Oben.
            viewModel.Names.LocalizedContentViewModels[1].Text = "Oben";
            var saved = new TaskCompletionSource<bool>();

            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);

            // The reloaded tab shows the new name and two games, Lucky 7 and Red.
            Assert.Equal(("Brand", "Oben", 2), (await LoadTabs())[0]);
        }

        private static async Task<List<RemoteGamesReport>> LoadRemoteGames(IServer server)
        {
            var descriptor = new RemoteSystemsFolder().ReportTree.OfType<RemoteGamesDescriptor>().Single();
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);

            // Sorting by name gives a fixed order: Dice, then Keno.
            return result.Objects.Cast<RemoteGamesReport>().OrderBy(game => game.Name).ToList();
        }

        [Fact]
        public async Task RemoteGamesShowWhatTheyCarryAndEnableDisableTurnsTheirState()
        {
            var server = await LogIn();
            var games = await LoadRemoteGames(server);

            // Dice is external with no wallet, so it has no currency, and with no enabled value in
            // the seed it reads as disabled; Keno is a casino game in USD, enabled.
            Assert.Equal(new[] { (RemoteGameType.External, "Acme", "Dice", null, false), (RemoteGameType.Casino, "Acme", "Keno", "USD", true) },
                games.Select(game => (game.Type, game.RemoteSystem, game.Name, game.CurrencyCode, game.Enabled)));
            // Delete is offered only for the external game, Dice.
            Assert.Equal(new[] { "Normal", "Disabled" }, games.Select(game => new DeleteExternalGameAction().CheckActionState(new ActionArgs(new SelectionController(game))).ToString()));

            foreach (var game in games)
            {
                // Each game is toggled on its own, so Dice turns on and Keno off.
                new EnableDisableRemoteGameAction().Call(new ActionArgs(new SelectionController(game)));
            }

            // The toggles finish in the background; bool.ToString gives "True" and "False", so
            // this polls until the reloaded list reads Dice enabled and Keno disabled, for up to
            // 100 tries of 50 ms.
            for (var tries = 0; tries < 100 && string.Join(",", (await LoadRemoteGames(server)).Select(game => game.Enabled)) != "True,False"; tries++)
            {
                await Task.Delay(50);
            }

            Assert.Equal(new[] { true, false }, (await LoadRemoteGames(server)).Select(game => game.Enabled));
        }

        [Fact]
        public async Task ExternalGameIsRefusedWithoutANameOrAnIdAndSavesItsNewOnes()
        {
            var server = await LogIn();
            // External games are looked up by id alone; the wallet is null here.
            var viewModel = new GameSettingsViewModelFactory(server).Create(CasinoGameClientAppearanceType.External, new BLBaseGUID("ext1"), null);

            await viewModel.Load();
            // Name, external id and disabled state come from the seed row ext1.
            Assert.Equal(("Dice", "d-1", false), (viewModel.GameName, viewModel.ExternalGameId, viewModel.Enabled));

            // A name made of a space counts as empty and is refused.
            viewModel.GameName = " ";
            Assert.False(viewModel.Validate());

            viewModel.GameName = "Dice 2";
            // An empty external id is refused too.
            viewModel.ExternalGameId = "";
            Assert.False(viewModel.Validate());

            viewModel.ExternalGameId = "d-2";
            viewModel.Enabled = true;
            await Save(viewModel);

            // The saved values are read back through the repository, not from the view model.
            var saved = (await new RemoteGamesRepository(server).GetExternalRemoteGameSettings(new BLBaseGUID("ext1"))).Value;

            Assert.Equal(("Dice 2", "d-2", true), (saved.GameName, saved.ExternalGameId, saved.Enable));
        }

        [Fact]
        public async Task GameSessionsOfTheServerShowEachSessionsPlayerAndMoneyInTheirColumns()
        {
            var server = await LogIn();
            var descriptor = new CasinoGamesFolder().ReportTree.OfType<GameSessionsDescriptor>().Single();
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var session = (BLGameSessionForServer)result.Objects.Single();

            // The session's login shows as "bob", the nickname and currency come from the seed,
            // and the two IP addresses are joined with ", ".
            Assert.Equal((7L, "bob", "Bobby", "USD", -40m, "10.0.0.1, 10.0.0.2"), (session.GameSessionId, session.PlayerLogin.ToString(), session.PlayerNickname, session.CurrencyCode, session.GainLossAmount.Value, session.IpAddresses));
            // The login also carries the player's id p1.
            Assert.Equal("p1", session.PlayerLogin.Guid.Value);
            // Every name in the order list must be a real property of the session type, or it
            // could not be found by reflection.
            Assert.All(session.GetOrderProperties(), name => Assert.NotNull(typeof(BLGameSessionForServer).GetProperty(name)));
        }

        [Fact]
        public async Task GameTypesFollowTheServersConstantsBothWays()
        {
            // The constants are cached per server and read from the seeded session constants.
            var constants = SessionDataCache.Instance[await LogIn()].Constants;
            var appearance = new CasinoGameClientAppearanceTypeEnumConverter(constants.GameClientAppearanceGameTypeId);
            var remote = new RemoteGameTypeEnumConverter(constants.RemoteGameTypeIds);

            // Each converter maps in both directions through the constants: a1 gives Remote and
            // External gives a2, r2 gives Club and External gives r3.
            Assert.Equal(CasinoGameClientAppearanceType.Remote, appearance.CreateEnum(new TGuid { id = "a1" }));
            Assert.Equal("a2", appearance.CreateId(CasinoGameClientAppearanceType.External).Value);
            Assert.Equal(RemoteGameType.Club, remote.CreateEnum(new TGuid { id = "r2" }));
            Assert.Equal("r3", remote.CreateId(RemoteGameType.External).Value);
        }

        [Fact]
        public async Task TableBannersWithoutCaptionGetTheirNameButLobbyTabsKeepTheirs()
        {
            var constants = SessionDataCache.Instance[await LogIn()].Constants;
            var types = new GameClientAppearanceGamesListTypeEnumConverter(constants.GameClientAppearanceGamesListTypeId);

            // l1 is the table-banner type, and an empty caption on it is replaced by the default
            // banner name.
            Assert.Equal("Casino banners at poker table", new CasinoTabContent("", types.CreateEnum(new TGuid { id = "l1" })).Caption);
            // A table-banner tab that has a caption keeps it.
            Assert.Equal("Top", new CasinoTabContent("Top", GameClientAppearanceGamesListType.TableBanners).Caption);
            // A lobby tab gets no default, so a null caption stays null.
            Assert.Null(new CasinoTabContent(null, types.CreateEnum(new TGuid { id = "l0" })).Caption);
        }
    }

    /// <summary>
    /// In the WinForms collection so it never runs in parallel with the other form tests.
    /// </summary>
    [Collection("WinForms")]
    public class CasinoGameResetTests
    {
        [Fact]
        public void ResetOfAllMachinesEmptiesTheGameBankAndIsOfferedOnlyForLobbyGames()
        {
            // Result blocks on the shared helpers, since this test is synchronous.
            var server = CasinoGamesTests.LogIn().Result;
            var rows = CasinoGamesTests.LoadGames(server).Result;
            var action = new ResetSlotGameAction();
            using var context = WinFormsContext.Install();

            // Red gives no form, so the reset is not offered for it.
            action.Call(new ActionArgs(new SelectionController(rows.Single(game => game.Caption == "Red"))));
            Assert.Empty(Application.OpenForms.OfType<ResetSlotGameForm>());

            action.Call(new ActionArgs(new SelectionController(rows.Single(game => game.Caption == "Lucky 7"))));

            // Lucky 7 opens exactly one reset form.
            var form = Application.OpenForms.OfType<ResetSlotGameForm>().Single();
            // The radio buttons and the Reset button sit inside the form's flow panels, so they
            // are collected from there.
            var controls = form.Controls.OfType<FlowLayoutPanel>().SelectMany(panel => panel.Controls.Cast<Control>()).ToList();

            // The last radio option is the one that empties the bank, as the wait below shows.
            controls.OfType<RadioButton>().Last().Checked = true;
            controls.OfType<Button>().Single(button => button.Text == "Reset").PerformClick();

            // Task.Run runs the load on the thread pool, so its continuations do not need this
            // thread while Result blocks it; the wait ends once Lucky 7's bank, 500 in the seed,
            // reads zero.
            WinFormsContext.WaitFor(() => Task.Run(() => CasinoGamesTests.LoadGames(server)).Result.Single(game => game.Caption == "Lucky 7").GameBank.Value == 0);
            // The form closes itself after a successful reset.
            Assert.True(form.IsDisposed);
        }
    }
}
