/*
 * Tests the links from report rows into the Player Explorer and the suspicious poker hands
 * screens. Each test runs inside RunOnUiThread because grids, forms and message boxes need the
 * WinForms thread. The constructor configures StandInLogin with an inline seed whose operator
 * holds only the listed permissions, so the tree nodes and tools the tests reach follow from it.
 * SelectShippedHand instead points the start at the shipped seed through ClientSettingsConfig.
 * Tests start a controller, log in, select a node by path and poll with WaitFor until rows arrive
 * before clicking cells or tools. Dialogs raised along the way are answered by AnswerNextMessage
 * or OnModal, registered before the action that shows them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.PlayerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo;
using Com.Torsatra.ServiceManager.ReportsBase;
using Xunit;
using static ServiceManager.Tests.BootstrapTests;
using static ServiceManager.Tests.WinFormsContext;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Shares the "WinForms windows" collection, so xUnit never runs these tests in parallel with
    /// the other tests that open windows.
    /// </summary>
    [Collection("WinForms windows")]
    public class PlayerExplorerTests
    {
        public PlayerExplorerTests()
        {
            // Permissions are granted per explorer; the Player Explorer's wallets, comments and
            // game sessions permissions decide which child nodes it shows. Two users carry the
            // player type and one does not, and the Players list test expects only the two typed
            // users. Each list has records for two players, so the tests can check that an
            // explorer shows only its own player's records.
            StandInLogin.Configure("""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Monthly spend (Server Explorer)", "Players (Server Explorer)", "Send notification (Server Explorer)", "Player summary (Player Explorer)",
                    "Player wallets (Player Explorer)", "Make wallet preferred (Player Explorer)", "Player comments (Player Explorer)", "Edit player comment (Player Explorer)", "Player game sessions (Player Explorer)",
                    "Suspicious poker hands (Server Explorer)" ] } ],
                  "features": [ "GENERAL", "SHORT_ID" ],
                  "objects": {
                    "TSessionConstant": [ { "group": "UserTypes", "name": "Player", "id": { "id": "t-player" } } ],
                    "TUser": [ { "guid": { "id": "u-bob" }, "name": "bob", "userType": { "id": "t-player" } }, { "guid": { "id": "u-ann" }, "name": "ann" },
                      { "guid": { "id": "u-eve" }, "name": "eve", "userType": { "id": "t-player" } } ],
                    "TUserWallet": [ { "guid": { "id": "w1" }, "user": { "id": "u-bob" }, "walletType": { "id": "eur" }, "preferred": true },
                      { "guid": { "id": "w2" }, "user": { "id": "u-bob" }, "walletType": { "id": "usd" } }, { "guid": { "id": "w3" }, "user": { "id": "u-eve" }, "walletType": { "id": "usd" } } ],
                    "TSuspiciousPokerHand": [ { "guid": { "id": "h1" }, "heroNickname": "Shark", "heroGamer": { "guid": { "id": "u-eve" }, "login": "eve" }, "hero": {}, "opponent": {} } ],
                    "TPlayerGameSession": [ { "guid": { "id": "gs7" }, "gameSessionId": 7, "gamer": { "guid": { "id": "u-bob" }, "login": "bob" } },
                      { "guid": { "id": "gs8" }, "gameSessionId": 8, "gamer": { "guid": { "id": "u-eve" }, "login": "eve" } } ],
                    "TMonthlySpendRecord": [ { "guid": { "id": "m1" }, "playerGuid": { "id": "u-bob" }, "playerLogin": "bob", "shortId": 42 } ],
                    "TPlayerComment": [
                      { "guid": { "id": "c1" }, "admin": { "name": "ann" }, "player": { "guid": { "id": "u-bob" }, "name": "bob" }, "comment": "Asked for a bonus" },
                      { "guid": { "id": "c2" }, "admin": { "name": "ann" }, "player": { "guid": { "id": "u-eve" }, "name": "eve" }, "comment": "Self-excluded" } ]
                  }
                }
                """);
        }

        /// <summary>
        /// Starts with both explorers, logs in, opens the report and clicks the link of its one
        /// row: the Player Explorer that opens, and the server.
        /// </summary>
        private static async Task<(BLControllerBase Player, ServerConnect Server)> OpenPlayerFromLink(string reportPath, string linkField)
        {
            // Both descriptors are passed so that a player link has a Player Explorer to open.
            var controller = Bootstrap.Start(new ServerExplorerDescriptor(), new PlayerExplorerDescriptor());
            var server = controller.Servers.Single();
            BLControllerBase player = null;

            // ExplorerOpened hands over the new explorer; the handler is attached before the click
            // that raises it.
            controller.ExplorerOpened += opened => player = opened;
            Assert.True(await controller.Login(server, "admin", "secret"));
            controller.SelectNode(controller.GetRootNode(server).GetByPath(reportPath));
            // Each report used with this helper has exactly one seeded row, which the link click
            // takes.
            WaitFor(() => controller.Grid.ReportGrid.Rows.Count == 1);
            controller.Grid.ReportGrid.OnCellClick(controller.Grid.ReportGrid.Rows[0], linkField);
            // The explorer counts as ready once its grid shows a card; player stays null until the
            // event fires, hence the null-conditional check.
            WaitFor(() => player?.Grid.IsCard == true);

            return (player, server);
        }

        [Fact]
        public void PlayerLinkOpensThePlayerExplorerWhereThePlayersCommentIsEditedAndAWalletMadePreferred()
        {
            RunOnUiThread(async () =>
            {
                var (player, server) = await OpenPlayerFromLink(@"Player control\Monthly spend", "PlayerLogin");

                // The monthly spend row belongs to the first seeded player, so the explorer opens
                // on that player.
                Assert.Equal("bob", ((BLPlayerSummaryInfo)player.FirstSelectedObject).Player.Name);
                // Only the nodes granted by the seed's permissions appear, in this order.
                Assert.Equal(new[] { "Wallets", "Player comments", "Game sessions" }, player.TreeNavigator.Nodes.Single().Nodes.Select(node => node.Name));

                player.SelectNode(player.GetRootNode(server).GetByPath("Player comments"));
                WaitFor(() => player.Grid.ReportGrid.Rows.Count > 0);
                // Selecting all rows selects the player's single comment; the other seeded comment
                // belongs to a different player and is not listed.
                player.Grid.ReportGrid.SelectedRows = player.Grid.ReportGrid.Rows;
                Tool(player, "Edit comment").ClickCommand.Execute(false);

                // The edit card is a form titled with the editable type's name; Single fails if
                // there is not exactly one.
                var card = Application.OpenForms.OfType<Form>().Single(form => form.Text == nameof(BLPlayerCommentEditable));

                ((BLPlayerCommentEditable)card.Controls.OfType<PropertyGrid>().Single().SelectedObject).Comment = "Asked twice";
                // Clicks the card's only button, after which the card must dispose itself and the
                // grid must show the edited comment.
                card.Controls.OfType<Button>().Single().PerformClick();
                WaitFor(() => card.IsDisposed);
                WaitFor(() => ((BLPlayerComment)player.Grid.ReportGrid.Rows.Single()).Comment == "Asked twice");

                player.SelectNode(player.GetRootNode(server).GetByPath("Wallets"));
                WaitFor(() => player.Grid.ReportGrid.Rows.Count == 2);
                // Selects the one wallet that is not yet preferred.
                player.Grid.ReportGrid.SelectedRows = player.Grid.ReportGrid.Rows.Cast<BLPlayerWallet>().Where(wallet => !wallet.Preferred).ToList();
                // Queued before the click, because making a wallet preferred first asks for
                // confirmation in a modal box that would otherwise block.
                AnswerNextMessage(DialogResult.Yes);
                Tool(player, "Make preferred").ClickCommand.Execute(false);
                // The preferred flag must move from the EUR wallet to the USD one.
                WaitFor(() => player.Grid.ReportGrid.Rows.Cast<BLPlayerWallet>().Single(wallet => wallet.Preferred).WalletType.Value == "usd");

                player.SelectNode(player.GetRootNode(server).GetByPath("Game sessions"));
                WaitFor(() => player.Grid.ReportGrid.Rows.OfType<BLGameSession>().Any());
                // Only the player's own session is listed, though the seed also holds a session
                // for another player.
                Assert.Equal(7L, ((BLGameSession)player.Grid.ReportGrid.Rows.Single()).GameSessionId);
            });
        }
    

        [Fact]
        public void SuspiciousHandsHeroLinkOpensTheHerosPlayerExplorer()
        {
            RunOnUiThread(async () =>
            {
                // The hero link opens the explorer of the hand's hero gamer, which the seed ties
                // to a login different from the shown nickname.
                var (player, _) = await OpenPlayerFromLink(@"Poker games\Suspicious poker hands", "HeroNicknameLink");

                Assert.Equal("eve", ((BLPlayerSummaryInfo)player.FirstSelectedObject).Player.Name);
            });
        }

        [Fact]
        public void SuspiciousHandsShowTheSelectedHandsDetailsUntilAnotherReportIsOpened()
        {
            RunOnUiThread(async () =>
            {
                var controller = Bootstrap.Start(new ServerExplorerDescriptor());
                var server = controller.Servers.Single();

                Assert.True(await controller.Login(server, "admin", "secret"));
                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Poker games\Suspicious poker hands"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.OfType<SuspiciousPokerHandReport>().Any());

                // For this report the grid's master-detail view model is the suspicious hand view.
                var view = (SuspiciousPokerHandViewModel)controller.Grid.MasterDetail;

                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
                // Selecting the hand turns the details on and fills them with the hero's nickname.
                Assert.Equal((true, "Shark"), (view.ShowDetails, view.PokerHandDetailsViewModel.PlayerNickName));
                // The details list one row per gamer role, and expects the hero and the winner.
                Assert.Equal(new[] { "Hero", "Winner" }, view.PokerHandDetailsViewModel.PersonalViewModel.ReportGridViewModel.Rows.Cast<SuspiciousPokerHandGamerInfoReport>().Select(row => row.Role));

                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Player control\Players"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.OfType<BLPlayerSummaryInfo>().Any());
                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
                // Opening another report drops the hand's details, leaving MasterDetail null.
                Assert.Null(controller.Grid.MasterDetail);
            });
        }

        /// <summary>
        /// Starts with the shipped seed, logs in, opens the suspicious hands and selects the hand of
        /// that id.
        /// </summary>
        private async Task<BLControllerBase> SelectShippedHand(string id)
        {
            // Points the start at the shipped seed, whose operator logs in with other credentials
            // than the inline seed's.
            ClientSettingsConfig.Instance.StandInSeed = StandInLogin.ShippedSeed;
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = controller.Servers.Single();

            Assert.True(await controller.Login(server, "admin", "admin"));
            controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Poker games\Suspicious poker hands"));
            WaitFor(() => controller.Grid.ReportGrid.Rows.OfType<SuspiciousPokerHandReport>().Any());
            // Selects only the hand whose guid matches, and that selection drives the details
            // view.
            controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows.Cast<SuspiciousPokerHandReport>().Where(hand => hand.Guid.Value == id).ToList();

            return controller;
        }

        [Fact]
        public void HandOfANewHeroShowsItsSuspicionsAndTheNewPlayerEntry()
        {
            RunOnUiThread(async () =>
            {
                // In the shipped seed, hand sh-1 carries one suspicion and a new player entry.
                var suspicions = ((SuspiciousPokerHandViewModel)(await SelectShippedHand("sh-1")).Grid.MasterDetail).PokerHandDetailsViewModel.PlayerSuspicionsListViewModel;

                Assert.Equal(new[] { typeof(FoldWithBigEquitySuspicionViewModel) }, suspicions.PlayerSuspicionViewModels.Select(model => model.GetType()));
                Assert.Equal("Bobby", suspicions.NewPlayerSuspicionViewModel.Nickname);
            });
        }

        [Fact]
        public void HandHistoryTheServerLacksIsShownAsAnError()
        {
            RunOnUiThread(async () =>
            {
                var controller = await SelectShippedHand("sh-4");
                var shown = false;

                // Registered before the click: when the error box appears, the handler marks it as
                // shown and closes it with OK so the click can return.
                OnModal(form => form.GetType().Name == "MessageBoxForm", box => { shown = true; box.DialogResult = DialogResult.OK; });
                Tool(controller, "View hand history").ClickCommand.Execute(false);
                WaitFor(() => shown);
                // The same error also reaches the main log, naming the missing hand.
                Assert.Contains("The server has no history of hand hand-90230.", TestLog.ReadMain());
            });
        }

        [Fact]
        public void PlayersListHoldsThePlayersThatCanBeSentANotification()
        {
            RunOnUiThread(async () =>
            {
                var controller = Bootstrap.Start(new ServerExplorerDescriptor());
                var server = controller.Servers.Single();

                Assert.True(await controller.Login(server, "admin", "secret"));
                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Player control\Players"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.Count > 0);
                // Only users of the player type are listed, in seed order.
                Assert.Equal(new[] { "bob", "eve" }, controller.Grid.ReportGrid.Rows.Cast<BLPlayerSummaryInfo>().Select(row => row.Login.ToString()));
                // The tool stays disabled until at least one row is selected.
                Assert.False(Tool(controller, "Send notification").Enabled);

                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
                Assert.True(Tool(controller, "Send notification").Enabled);
            });
        }
    }
}
