/*
 * Tests what the report grid shows and does when the Server Explorer starts on the seed copied
 * next to the test binaries. A temporary folder per test holds the server list and the
 * preferences, so a filter applied in one start is found again at the next. Open starts the
 * controller with any linked explorers, logs in and waits until the grid has loaded and has
 * columns. The tests then wait for rows, read visible columns, render styled runs and tooltips,
 * click link cells and apply filters through the node's filter object. Runs flattens a cell's
 * styled runs into text and colour strings for comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.Reports.Common.UploadFilter;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.PlayerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Xunit;
using static ServiceManager.Tests.WinFormsContext;

namespace ServiceManager.Tests
{
    /// <summary>
    /// The report grid of the program started on the shipped seed.
    /// </summary>
    [Collection("WinForms windows")]
    public class ReportGridTests
    {
        /// <summary>
        /// A new folder per test, since xUnit builds a new instance for each, so saved preferences
        /// never leak between tests.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sm-grid-" + Guid.NewGuid());

        public ReportGridTests()
        {
            Directory.CreateDirectory(folder);
            // A single server entry, which the Single call in Open relies on.
            File.WriteAllText(Path.Combine(folder, "Servers.xml"), "<servers><server name=\"Main\" url=\"http://main/\" /></servers>");
            ClientSettingsConfig.Instance.StandInSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            ClientSettingsConfig.Instance.UserSettingsPath = Path.Combine(folder, "Servers.xml");
            // Preferences go to the same folder, which lets FilterAppliedIsBackAtTheNextStart find
            // the applied filter after starting again.
            PreferenceManager.Instance.Folder = folder;
        }

        /// <summary>
        /// Starts the Server Explorer, logs in as the shipped admin and opens the report.
        /// </summary>
        private static async Task<(ExplorerController Controller, ServerConnect Server)> Open(string path, params ExplorerDescriptor[] linked)
        {
            // Linked explorers are passed on so that link clicks can open them.
            var controller = Bootstrap.Start(new ServerExplorerDescriptor(), linked);
            var server = controller.Servers.Single();

            Assert.True(await controller.Login(server, "admin", "admin"));
            controller.SelectNode(controller.GetRootNode(server).GetByPath(path));
            // Columns appear once the report has loaded; rows may still be arriving, so tests that
            // need them wait again.
            WaitFor(() => !controller.Grid.IsLoading && controller.Grid.ReportGrid.Columns.Any());

            return (controller, server);
        }

        [Fact]
        public void GamesListShowsTheRowsColumnsInTheirOrderWithoutTheGameBankOfNaturalGames()
        {
            RunOnUiThread(async () =>
            {
                var (controller, _) = await Open(@"Casino games\Games list");

                // Hidden columns are left out and order matters; the expected list has no game
                // bank column.
                Assert.Equal(new[] { "Image", "Caption", "Category", "Face", "CurrencyCode", "SessionsCount", "PayoutPercent", "Bet", "Win", "JPWin", "GainLossAmount", "RealPayoutPercent" },
                    controller.Grid.ReportGrid.Columns.Where(column => column.Visible).Select(column => column.FieldName));
            });
        }

        [Fact]
        public void SuspiciousHandsShowMarkedUpCardsAsColouredTextAndSitNGoHistoryItsFeesAsTooltip()
        {
            RunOnUiThread(async () =>
            {
                var (controller, server) = await Open(@"Poker games\Suspicious poker hands");
                WaitFor(() => controller.Grid.ReportGrid.Rows.Any());
                // Picks the hand by its raw pocket card text.
                var row = controller.Grid.ReportGrid.Rows.Cast<SuspiciousPokerHandReport>().Single(hand => hand.PocketCards == "7h2d");
                var columns = controller.Grid.ReportGrid.Columns.ToDictionary(column => column.FieldName);

                // The nickname becomes a plain run, followed by a coloured marker run.
                Assert.Equal(new[] { "Bobby:", " New:#EEC472" }, Runs(columns["HeroNicknameLink"], row));
                // Each card becomes a plain rank run followed by a symbol run coloured Red.
                Assert.Equal(new[] { "7:", "\u2665:Red", "2:", "\u2666:Red" }, Runs(columns["PocketCards"], row));

                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Poker games\Sit'n'go history"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.Any(game => game.GetType().Name == "BLSitNGoHistory"));
                var fees = controller.Grid.ReportGrid.Columns.Single(column => column.FieldName == "ActualFees");

                // GetDescription gives the cell's tooltip text for the fees column.
                Assert.StartsWith("House's actual income from the tournament.", fees.GetDescription(controller.Grid.ReportGrid.Rows[0]));
            });
        }

        [Fact]
        public void PlayersOwnLinkInThePlayerExplorerOpensNoSecondExplorer()
        {
            RunOnUiThread(async () =>
            {
                var (controller, server) = await Open(@"Poker games\Suspicious poker hands", new PlayerExplorerDescriptor());
                var opened = new List<BLControllerBase>();

                // Attached after Open so that only explorers opened by the clicks below are
                // counted.
                controller.ExplorerOpened += opened.Add;
                WaitFor(() => controller.Grid.ReportGrid.Rows.Any());
                controller.Grid.ReportGrid.OnCellClick(controller.Grid.ReportGrid.Rows[0], "HeroNicknameLink");
                // Fails unless the hero link opened exactly one explorer, which it returns.
                var player = Assert.Single(opened);

                player.SelectNode(player.GetRootNode(server).GetByPath("Game sessions"));
                WaitFor(() => player.Grid.ReportGrid.Rows.Any());
                // All sessions in this explorer belong to its one player.
                Assert.Equal(new[] { "bob" }, player.Grid.ReportGrid.Rows.Cast<BLGameSession>().Select(session => session.PlayerLogin.ToString()).Distinct());
                // Clicking the player's own login inside their explorer must not open a second
                // explorer, so the count stays one.
                player.Grid.ReportGrid.OnCellClick(player.Grid.ReportGrid.Rows[0], "PlayerLogin");
                Assert.Single(opened);
            });
        }

        [Fact]
        public void SessionCountOfAGamesListRowOpensTheSessionsOfItsTableAndWalletUnlessItHasNone()
        {
            RunOnUiThread(async () =>
            {
                var (controller, _) = await Open(@"Casino games\Games list");
                var list = controller.CurrentNode;
                // Finds the Lucky 7 row of a wallet; Single fails if the grid lists that pair
                // twice.
                CasinoGamesReport Row(string wallet) => controller.Grid.ReportGrid.Rows.Cast<CasinoGamesReport>().Single(game => game.Caption == "Lucky 7" && game.Wallet.Value == wallet);

                WaitFor(() => controller.Grid.ReportGrid.Rows.Any());
                // The EUR row has no sessions, so clicking its count leaves the current node
                // unchanged.
                controller.Grid.ReportGrid.OnCellClick(Row("eur"), "SessionsCount");
                Assert.Same(list, controller.CurrentNode);

                controller.Grid.ReportGrid.OnCellClick(Row("usd"), "SessionsCount");
                // The USD row's click moves to the Game sessions node, whose rows must all belong
                // to that game.
                Assert.Equal("Game sessions", controller.CurrentNode.TreeNode.Name);
                WaitFor(() => controller.Grid.ReportGrid.Rows.OfType<BLGameSession>().Any());
                Assert.Equal(new[] { "Lucky 7" }, controller.Grid.ReportGrid.Rows.Cast<BLGameSession>().Select(session => session.GameTable));
            });
        }

        [Fact]
        public void SitNGoNameLinkShowsThatItsExplorerIsNotInTheProgram()
        {
            RunOnUiThread(async () =>
            {
                var (controller, _) = await Open(@"Poker games\Sit'n'go history");

                WaitFor(() => controller.Grid.ReportGrid.Rows.Any());
                // Records the log length before the click, so only text written after it is
                // searched.
                var logged = TestLog.ReadMain().Length;

                // Answers the error box the click shows, which would otherwise block the UI
                // thread.
                AnswerNextMessage(DialogResult.OK);
                controller.Grid.ReportGrid.OnCellClick(controller.Grid.ReportGrid.Rows[0], "NameLink");
                Assert.Contains("ERROR The SitNGoExplorer cannot be opened from the Server Explorer.", TestLog.ReadMain().Substring(logged));
            });
        }

        [Fact]
        public void SuspiciousHandsOfTheFiltersLoginMaskReachTheGridThroughItsTransportFilter()
        {
            RunOnUiThread(async () =>
            {
                var (controller, server) = await Open(@"Poker games\Suspicious poker hands");
                // The node's filter object is edited directly, as the filter panel would edit it.
                var filter = (SuspiciousPokerHandReportFilter)((BLReportNode)controller.CurrentNode).Filter;

                WaitFor(() => controller.Grid.ReportGrid.Rows.Any());
                var all = controller.Grid.ReportGrid.Rows.Count;

                // Sets a login mask on the filter; once it is applied, the list must shrink to the
                // hands of a single hero.
                filter.PlayerLogin = new UploadFilterData<string>(QueryFilterTypeKey.HistoryGamerLogin, server) { Value = "AL*" };
                controller.Grid.ApplyFilterCommand.Execute(null);
                // Waits for the reload to bring the row count below the unfiltered count.
                WaitFor(() => controller.Grid.ReportGrid.Rows.Count < all);
                Assert.Equal(new[] { "Ally" }, controller.Grid.ReportGrid.Rows.Cast<SuspiciousPokerHandReport>().Select(hand => hand.HeroNickname).Distinct());
            });
        }

        [Fact]
        public void FilterAppliedIsBackAtTheNextStart()
        {
            RunOnUiThread(async () =>
            {
                var (controller, server) = await Open(@"Poker games\Suspicious poker hands");

                ((SuspiciousPokerHandReportFilter)((BLReportNode)controller.CurrentNode).Filter).PlayerLogin = new UploadFilterData<string>(QueryFilterTypeKey.HistoryGamerLogin, server) { Value = "AL*" };
                // Applying is what stores the filter; the second Open starts a new controller on
                // the same folder and must find it there.
                controller.Grid.ApplyFilterCommand.Execute(null);

                (controller, _) = await Open(@"Poker games\Suspicious poker hands");
                Assert.Equal("AL*", ((SuspiciousPokerHandReportFilter)((BLReportNode)controller.CurrentNode).Filter).PlayerLogin.Value);
            });
        }

        private static IEnumerable<string> Runs(ReportColumn column, object row)
        {
            // Named colours print as their name and others in HTML hex form; a run without colour
            // leaves the part after the colon empty, as in "7:".
            return column.GetRuns(row).Select(run => run.Text + ":" + (run.Color == null ? null : run.Color.Value.IsNamedColor ? run.Color.Value.Name : ColorTranslator.ToHtml(run.Color.Value)));
        }
    }
}
