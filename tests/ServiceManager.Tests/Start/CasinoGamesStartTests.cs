/*
 * Drives the casino and remote games settings the way an operator would, using a controller
 * started on the shipped seed. Open logs in, selects a report node and waits for its list's
 * CompleteLoad before returning the rows. Until polls because an open list changes only after the
 * server reports a save. The tests edit games through view models built with the same factories
 * the screens use, and save them with CasinoGamesTests.Save. They then check both a reopened
 * editor and the list that was already open. Each test gets its own controller from the
 * constructor, and Dispose unbinds the main manager after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteSystem;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Xunit;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Casino and remote games jobs from the start with the shipped seed.
    /// </summary>
    [Collection("WinForms windows")]
    public class CasinoGamesStartTests : IDisposable
    {
        /// <summary>
        /// Created once per test in the constructor; every helper reaches the server through it.
        /// </summary>
        private readonly ExplorerController controller;

        public CasinoGamesStartTests()
        {
            // Configuration comes before Bootstrap.Start, so the controller starts against the
            // shipped seed read from disk.
            StandInLogin.Configure(File.ReadAllText(StandInLogin.ShippedSeed), StandInLogin.LocalUrl);
            controller = Bootstrap.Start(new ServerExplorerDescriptor());
        }

        /// <summary>
        /// Single throws unless exactly one server is configured, so every test here needs a seed
        /// with one server.
        /// </summary>
        private ServerConnect Server => controller.Servers.Single();

        public void Dispose()
        {
            // Runs after every test, since xUnit creates and disposes a new instance of the class
            // for each one.
            WinFormsContext.UnbindMainManager();
        }

        /// <summary>
        /// Logs in as the shipped operator and opens the report of the path: its list of rows.
        /// </summary>
        private async Task<BLViewListBase> Open(string path)
        {
            // Logs in only when the server is not yet authorized, so a second Open in the same
            // test reuses the session; the assertion fails the test if the login is refused.
            Assert.True(Server.IsAuthorized || await controller.Login(Server, "admin", "admin"));
            var node = (BLReportNode)controller.GetRootNode(Server).GetByPath(path);
            // RunContinuationsAsynchronously keeps the rest of Open from running inline inside the
            // CompleteLoad handler.
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            // Attached before SelectNode so a load that completes during selection is not missed;
            // TrySetResult ignores any later completions of the same list.
            node.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(node);
            // Fails the test when the list reports that it did not load.
            Assert.True(await loaded.Task);

            return node.List;
        }

        /// <summary>
        /// Waits until the condition holds, as an open list changes when the server tells of it.
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            // At most 100 tries 50 ms apart, about five seconds, after which the final assertion
            // reports the failure.
            for (var tries = 0; tries < 100 && !condition(); tries++)
            {
                await Task.Delay(50);
            }

            Assert.True(condition());
        }

        /// <summary>
        /// Returns a blank 30 by 20 bitmap encoded as PNG bytes, enough for an image upload.
        /// </summary>
        internal static byte[] Png()
        {
            var image = new MemoryStream();

            new Bitmap(30, 20).Save(image, ImageFormat.Png);

            return image.ToArray();
        }

        /// <summary>
        /// The lobby tab's editor as Edit settings opens it; Edit opens its selected game's settings.
        /// </summary>
        private async Task<GameSettingsViewModel> EditLobbyGame(CasinoGameAppearanceReport tab, string game)
        {
            // Built the way the lobby screen builds it: with the tab's face, its casino tab, and a
            // session, repository and factory bound to the server.
            var lobby = new ManageCasinoTabViewModel(tab.Face, tab.CasinoTab, new SessionContext(Server), new CasinoGameAppearancesRepository(Server), new GameSettingsViewModelFactory(Server));
            GameSettingsViewModel settings = null;

            // EditGameCommand hands the editor over through GameSettingsOpened rather than
            // returning it, so the handler captures it; if nothing opens, settings stays null and
            // Load throws.
            lobby.GameSettingsOpened += opened => settings = opened;
            await lobby.Load();
            // Single fails when the tab has no game of that name or more than one.
            lobby.SelectedGame = lobby.Games.Single(item => item.Name == game);
            lobby.EditGameCommand.Execute(null);
            await settings.Load();

            return settings;
        }

        [Fact]
        public async Task LobbyGameIsEditedForEachOfItsWallets()
        {
            // Takes the first appearance row whose casino tab has this caption.
            var tab = (await Open(@"Casino games\Casino games appearance")).Cast<CasinoGameAppearanceReport>().First(row => row.CasinoTab.Caption == "Top games");
            var settings = await EditLobbyGame(tab, "Lucky 7");

            // The seed gives the game one wallet per currency, each with its own payout, listed
            // EUR then USD.
            Assert.Equal(new[] { ("EUR", 92), ("USD", 95) }, settings.Wallets.Select(wallet => (wallet.CurrencyCode, wallet.PayoutPercent.Value)));
            // The editor's own payout follows the selected wallet, which starts as the first.
            Assert.Equal(92, settings.PayoutPercent);

            settings.PayoutPercent = 94;
            // Switching wallets keeps the 94 typed for the first wallet and loads the second
            // wallet's 95 and its double-up flag into the editor.
            settings.SelectedWallet = settings.Wallets[1];
            Assert.Equal((95, true), (settings.PayoutPercent, settings.DoubleUp));
            settings.PayoutPercent = 90;
            // One save stores the edits of both wallets, which the reopened editor shows as 94 and
            // 90.
            await CasinoGamesTests.Save(settings);

            settings = await EditLobbyGame(tab, "Lucky 7");
            Assert.Equal(new[] { 94, 90 }, settings.Wallets.Select(wallet => wallet.PayoutPercent.Value));
        }

        [Fact]
        public async Task ExternalGameCreatedForARemoteSystemShowsInTheOpenRemoteGamesListAndAmongItsSystemsGames()
        {
            var games = await Open(@"Remote systems\Remote games");
            var system = (await Open(@"Remote systems\Remote systems")).Cast<RemoteSystemReport>().First();
            // CreateExternal takes the remote system's base guid and gives an editor for a new
            // external game of that system.
            var settings = new GameSettingsViewModelFactory(Server).CreateExternal(system.Guid.GetBase());

            await settings.Load();
            Assert.Equal("Acme Games", settings.RemoteSystem?.Name);
            settings.GameName = "Crash";
            // A name alone does not validate; the external game id must be set before saving.
            Assert.False(settings.Validate());

            settings.ExternalGameId = "crash-1";
            await CasinoGamesTests.Save(settings);

            // The remote games list was opened before the save, so the test waits for the server's
            // notice to add the row instead of reopening the list.
            await Until(() => games.Cast<RemoteGamesReport>().Any(row => row.Name == "Crash"));
            var game = games.Cast<RemoteGamesReport>().Single(row => row.Name == "Crash");

            // A newly created external game appears disabled, under its system's name.
            Assert.Equal((RemoteGameType.External, "Acme Games", false), (game.Type, game.RemoteSystem, game.Enabled));

            // The filter below is built only after a fresh login.
            await controller.Logout(Server);
            Assert.True(await controller.Login(Server, "admin", "admin"));
            IGroupedMultiSelector filter = new Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem.RemoteGamesFilter(new SelectorParameters(null, Server));

            // Expects the new game listed under its system between the two seeded games.
            Assert.Equal(new[] { "Bingo 75", "Crash", "Keno" }, filter.Dictionary["Acme Games"].Select(item => item.ToString()));
            // CreateExternal with null gives an editor with no system chosen, whose list of
            // systems must also carry the new game.
            Assert.Contains("Crash", new GameSettingsViewModelFactory(Server).CreateExternal(null).RemoteSystems.Single(item => item.Name == "Acme Games").Games.Values.Select(item => item.Caption));
        }

        [Fact]
        public async Task GameImageSavedFromTheGamesListShowsInTheOpenListKeepsItsFileWhenUnchangedAndGoesWhenCleared()
        {
            var games = await Open(@"Casino games\Games list");
            var row = games.Cast<CasinoGamesReport>().First(game => game.Caption == "Lucky 7");
            // GetTempFileName creates an empty file, which the PNG bytes then overwrite.
            var file = Path.GetTempFileName();

            async Task<GameSettingsViewModel> Edit()
            {
                // Each call builds a fresh editor for the row's game and wallet, so every step
                // checks what the server stored rather than leftover editor state.
                var settings = new GameSettingsViewModelFactory(Server).Create(CasinoGameClientAppearanceType.Casino, row.Guid, row.Wallet);

                await settings.Load();

                return settings;
            }

            File.WriteAllBytes(file, Png());
            var edit = await Edit();

            edit.ImageViewModel.SetImageFromFile(file);
            await CasinoGamesTests.Save(edit);
            // A count of 2 expects both rows of the game, one per wallet, to show an image URL
            // different from the original.
            await Until(() => games.Cast<CasinoGamesReport>().Count(game => game.Caption == "Lucky 7" && game.Image.Url != row.Image.Url) == 2);

            // Kept so a later save that leaves the image alone can be checked to keep the same
            // file.
            var url = games.Cast<CasinoGamesReport>().First(game => game.Caption == "Lucky 7").Image.Url;

            edit = await Edit();
            // The reopened editor holds exactly the uploaded bytes.
            Assert.Equal(File.ReadAllBytes(file), edit.ImageViewModel.Image);
            edit.PayoutPercent = 90;
            await CasinoGamesTests.Save(edit);
            // The list shows the payout as text with one decimal, hence "90.0", and the image URL
            // must be unchanged.
            await Until(() => games.Cast<CasinoGamesReport>().Any(game => game.PayoutPercent == "90.0" && game.Image.Url == url));

            edit = await Edit();
            // Clearing and then saving removes the image, so both rows of the game must end with
            // an empty image.
            edit.ImageViewModel.ClearCommand.Execute(null);
            await CasinoGamesTests.Save(edit);
            await Until(() => games.Cast<CasinoGamesReport>().Count(game => game.Caption == "Lucky 7" && game.Image.IsEmpty) == 2);
        }
    }
}
