/*
 * Runs the application's start path end to end. Bootstrap.Start builds a controller from an
 * explorer descriptor, and the controller reads its servers and operator seed from the
 * ClientSettingsConfig paths that the constructor points at a temp folder made for each test. The
 * tests log in, select nodes, wait for a report list's CompleteLoad event, and click tool items
 * found through Tool, which searches nested pop-up menus as well. Several tests switch to the
 * seed.json shipped in the test output folder with ServerExplorerDescriptor to check the full
 * explorer. The "ConfigurationManager" collection keeps these tests from running in parallel with
 * the others that change the same static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Common.Server;
using Com.Torsatra.ServiceManager.Reports.Diagnostics;
using Com.Torsatra.ServiceManager.Reports.Diagnostics.Permissions;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using DevExpress.XtraEditors;
using Xunit;

namespace ServiceManager.Tests
{
    [Collection("ConfigurationManager")]
    public class BootstrapTests : IDisposable
    {
        private const string Explorer = "Start Explorer";

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder with its
        /// own seed, server list and preferences.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sm-start-" + Guid.NewGuid());

        /// <summary>
        /// The settings object is a singleton. The constructor overwrites its seed and server-list
        /// paths, so each test starts from its own files.
        /// </summary>
        private readonly ClientSettingsConfig settings = ClientSettingsConfig.Instance;

        public BootstrapTests()
        {
            Directory.CreateDirectory(folder);
            // b1 is dated today, b2 has no date and b3 is dated 2020-01-01. With the default
            // period the rows come back as Revenue, Expense, and with a 2020 period as Expense,
            // Old. So the undated b2 passes both filters.
            File.WriteAllText(Path.Combine(folder, "seed.json"), $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "SM_APPLICATION_START", "Club games balance (Server Explorer)", "Record" ] } ],
                  "features": [ "GENERAL" ],
                  "objects": { "{{typeof(TAccCasinoBalance).FullName}}": [ { "guid": { "id": "b1" }, "expenseOrRevenue": "Revenue", "date": "{{DateTime.Today:yyyy-MM-dd}}T10:00:00" }, { "guid": { "id": "b2" }, "expenseOrRevenue": "Expense" },
                    { "guid": { "id": "b3" }, "expenseOrRevenue": "Old", "date": "2020-01-01T10:00:00" } ] }
                }
                """);
            // One server, "Main", which is why the tests take Assert.Single of controller.Servers.
            File.WriteAllText(Path.Combine(folder, "Servers.xml"), "<servers><server name=\"Main\" url=\"http://main/\" /></servers>");
            settings.StandInSeed = Path.Combine(folder, "seed.json");
            settings.UserSettingsPath = Path.Combine(folder, "Servers.xml");
            PreferenceManager.Instance.Folder = folder;
        }

        /// <summary>
        /// Bootstrap.Start binds MainManager to the test's context; later tests get the server's notices at once again.
        /// </summary>
        public void Dispose()
        {
            WinFormsContext.UnbindMainManager();
        }

        private class StartExplorer : ExplorerDescriptor
        {
            public override string Id => "StartExplorer";

            public override string Name => Explorer;

            public override string ShortName => "ST";

            public override ReportDescriptor RootReport => new ServerSummaryInfoDescriptor();

            /// <summary>
            /// The seed grants only the club games balance report's permission, so after login
            /// Accounting shows just that report. The reports map still lists House balance, with
            /// "----" for the separator.
            /// </summary>
            public override ICollection<ITreeConfigReportItem> ReportTree => new ITreeConfigReportItem[]
            {
                new ReportFolder("Accounting", new AccClubGamesBalanceDescriptor(), new ReportSeparator(), new AccCasinoBalanceDescriptor())
            };

            /// <summary>
            /// Record sits inside a "Tools" folder, so Tool has to search inside the pop-up to find
            /// it.
            /// </summary>
            public override IReadOnlyList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[] { new ActionFolder("Tools", new RecordAction()) };

            public override IReadOnlyList<ITreeConfigActionItem> BottomActionTree => new ITreeConfigActionItem[]
            {
                new ActionSeparator(),
                new LoginAction(),
                new ActionSeparator(),
                new LogoutAction(),
                new LogoutFromAllServersAction()
            };
        }

        /// <summary>
        /// Receives the server the action runs against. The static RanOn lets the test check which
        /// server it was.
        /// </summary>
        private class RecordAction : ServerTreeAction
        {
            public static IServer RanOn { get; private set; }

            protected override string Permission => "Record";

            public override string GetCaption() => "Record";

            protected override void Execute(IServer server)
            {
                RanOn = server;
            }
        }

        internal static ActionToolItemViewModel Tool(BLControllerBase controller, string name)
        {
            // Single throws if the name is missing or appears more than once anywhere in the
            // nested menus.
            return Tools(controller.TreeNavigator.ActionToolItems).Single(item => item.Name == name);
        }

        private static IEnumerable<ActionToolItemViewModel> Tools(IEnumerable<BaseToolItemViewModel> items)
        {
            // Searches inside pop-ups recursively. Any item that is neither a pop-up nor an action
            // tool item, such as a separator, adds nothing.
            return items.SelectMany(item => item is PopUpToolItemViewModel popUp ? Tools(popUp.ToolItems) : item is ActionToolItemViewModel tool ? new[] { tool } : new ActionToolItemViewModel[0]);
        }

        [Fact]
        public async Task StartLoginReportActionAndLogout()
        {
            var controller = Bootstrap.Start(new StartExplorer());
            var server = Assert.Single(controller.Servers);
            var root = controller.GetRootNode(server);

            Assert.Equal(new[] { "Main" }, controller.TreeNavigator.Nodes.Select(node => node.Name));
            controller.SelectNode(root);
            // Before login, the root's single summary row reports "Not logged in", and only Login
            // is enabled.
            Assert.Equal("Not logged in", Assert.IsType<BLServerSummaryInfo>(Assert.Single(controller.Grid.SelectedRows)).State);
            Assert.True(Tool(controller, "Login").Enabled);
            Assert.False(Tool(controller, "Logout").Enabled);

            // A wrong password makes Login return false and leaves the tree unbuilt.
            Assert.False(await controller.Login(server, "admin", "wrong"));
            Assert.True(await controller.Login(server, "admin", "secret"));

            Assert.Equal(new[] { "Accounting" }, root.TreeNode.Nodes.Select(node => node.Name));
            Assert.Equal(new[] { "Club games balance" }, root.GetByPath("Accounting").TreeNode.Nodes.Select(node => node.Name));
            Assert.False(Tool(controller, "Login").Enabled);
            Assert.True(Tool(controller, "Logout").Enabled);

            var balance = (BLReportNode)root.GetByPath(@"Accounting\Club games balance");
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            balance.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(balance);
            Assert.True(await loaded.Task);
            // b3, dated 2020, falls outside the default period. b1 (today) and b2 (undated)
            // remain, in seed order.
            Assert.Equal(new[] { "Revenue", "Expense" }, balance.List.Cast<ClubGamesBalanceReport>().Select(row => row.ExpenseOrRevenue));
            Assert.Equal(balance.List, controller.Grid.ReportGrid.Rows);

            // Record is found under the root's Tools folder and receives the selected server.
            controller.SelectNode(root);
            Tool(controller, "Record").ClickCommand.Execute(false);
            Assert.Same(server, RecordAction.RanOn);
            // Each map line holds the explorer path joined with ">", a tab, the row type, a tab
            // and the loading caption. House balance is listed even though the operator cannot
            // open it.
            Assert.Equal(new[] { Explorer + ">Accounting>Club games balance\tClubGamesBalanceReport\tGet club games balance", "----", Explorer + ">Accounting>House balance\tBLAccCasinoBalance\tGet house balance" },
                CreateReportsMapTestAction.GetMap(server));
            Assert.Contains(GenerateGuiElementsAction.GetElements(controller.Explorer), element => element.Type == GuiElementType.Report && element.Path == Explorer + ">Accounting" && element.Name == "House balance");

            // Clicking Logout empties the tree, clears the authorization and enables Login again.
            Tool(controller, "Logout").ClickCommand.Execute(false);

            Assert.Empty(root.TreeNode.Nodes);
            Assert.False(server.IsAuthorized);
            Assert.True(Tool(controller, "Login").Enabled);
        }

        [Fact]
        public async Task AccountingReportKeepsTheRowsOfItsReportingPeriod()
        {
            var controller = Bootstrap.Start(new StartExplorer());
            var server = Assert.Single(controller.Servers);

            Assert.True(await controller.Login(server, "admin", "secret"));
            var balance = (BLReportNode)controller.GetRootNode(server).GetByPath(@"Accounting\Club games balance");
            var filter = Assert.IsAssignableFrom<AccountingFilter>(balance.Filter);

            // The period 2020-01-01 to 2020-01-02 leaves out b1, dated today, keeps b3 dated
            // 2020-01-01, and keeps the undated b2. That gives Expense, Old.
            filter.ReportPeriodWithTime = new CoarsenedDateTimeRange(new BLDateTimeRange(new DateTime(2020, 1, 1), new DateTime(2020, 1, 2)));
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            balance.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(balance);

            Assert.True(await loaded.Task);
            Assert.Equal(new[] { "Expense", "Old" }, balance.List.Cast<ClubGamesBalanceReport>().Select(row => row.ExpenseOrRevenue));
        }

        [Fact]
        public void ServerListChangesAreSaved()
        {
            var controller = Bootstrap.Start(new StartExplorer());
            var second = controller.AddServer("Second", "http://second/");

            // A second server named "Main" is rejected with LogicException even though its URL
            // differs.
            Assert.Throws<LogicException>(() => controller.AddServer("Main", "http://other/"));
            controller.ChangeServer(second, "Third", "http://third/");
            controller.RemoveServer(controller.Servers.Single(server => server.ServerName == "Main"));

            Assert.Equal(new[] { "Third" }, controller.TreeNavigator.Nodes.Select(node => node.Name));
            Assert.Equal(new[] { "Third" }, controller.Servers.Select(server => server.ServerName));
            // Assigning the path again is used to make the settings read Servers.xml anew, so the
            // check below looks at what was saved and not at the list in memory.
            settings.UserSettingsPath = settings.UserSettingsPath;
            Assert.Equal(new[] { "Third http://third/" }, settings.Servers.Select(server => server.Name + " " + server.Url));
        }

        [Fact]
        public async Task ServerRemovedAndAddedAgainGetsANewRoot()
        {
            var controller = Bootstrap.Start(new StartExplorer());
            var removed = Assert.Single(controller.Servers);
            var oldRoot = controller.GetRootNode(removed);

            controller.RemoveServer(removed);
            var server = controller.AddServer("Main", "http://main/");

            Assert.Null(controller.GetServer(oldRoot));
            Assert.Null(controller.GetRootNode(removed));
            Assert.True(await controller.Login(server, "admin", "secret"));
            Assert.Equal(new[] { "Accounting" }, controller.GetRootNode(server).TreeNode.Nodes.Select(node => node.Name));
        }

        [Fact]
        public async Task ManagePlayerGroupsOfTheServerMenuOpensTheGroupsForm()
        {
            // The shipped seed's operator logs in as admin/admin and has the full permission set
            // that ServerExplorerDescriptor needs.
            settings.StandInSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = Assert.Single(controller.Servers);

            Assert.True(await controller.Login(server, "admin", "admin"));
            // Installs the WinForms context so the form opened by the action can run. Disposing it
            // at the end of the test removes it.
            using var context = WinFormsContext.Install();
            controller.SelectNode(controller.GetRootNode(server));
            var tool = Tool(controller, "Manage player groups");
            Assert.IsType<ManagePlayerGroupsAction>(tool.Action);
            tool.ClickCommand.Execute(false);

            var form = Application.OpenForms.OfType<ManagePlayerGroupsForm>().Single();
            // Waits until the save button is enabled before reading the group name, which the
            // shipped seed sets to "VIP".
            WinFormsContext.WaitFor(() => PlayerGroupsTests.Find<SimpleButton>(form, "saveSimpleButton").Enabled);
            Assert.Equal("VIP", PlayerGroupsTests.Find<TextEdit>(form, "groupNameTextEdit").EditValue);
            // Closing the form keeps it out of Application.OpenForms for later tests that search
            // that list.
            form.Close();
        }

        [Fact]
        public async Task ServerExplorerTreeIsBuiltForTheShippedOperator()
        {
            settings.StandInSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = Assert.Single(controller.Servers);
            var root = controller.GetRootNode(server);

            Assert.True(await controller.Login(server, "admin", "admin"));

            Assert.Contains("Accounting", root.TreeNode.Nodes.Select(node => node.Name));
            Assert.Contains("Player control", root.TreeNode.Nodes.Select(node => node.Name));
            var levels = (BLReportNode)root.GetByPath(@"Comppoints\Levels");
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            levels.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(levels);
            Assert.True(await loaded.Task);
            var columns = controller.Grid.ReportGrid.Columns.Select(column => column.FieldName).ToList();
            Assert.NotEmpty(columns);
            Assert.NotEmpty(controller.Grid.ToolItems);
            // With a report selected, the grid shows the same tools as the navigator, in the same
            // order and with the same enabled states.
            Assert.Equal(Tools(controller.TreeNavigator.ActionToolItems).Select(item => item.Name), Tools(controller.Grid.ToolItems).Select(item => item.Name));
            Assert.Equal(Tools(controller.TreeNavigator.ActionToolItems).Select(item => item.Enabled), Tools(controller.Grid.ToolItems).Select(item => item.Enabled));
            // These property names must not turn into grid columns.
            Assert.Empty(columns.Intersect(new[] { "SessionData", "Constants", "ServerFormatProvider", "DefaultExplorer", "Guid", "Server", "StatusState" }));

            controller.SelectNode(root);
            // Selecting the server root leaves the grid with no tool items.
            Assert.Empty(controller.Grid.ToolItems);
            Tool(controller, "Logout").ClickCommand.Execute(false);
            Assert.Empty(root.TreeNode.Nodes);
        }

        [Fact]
        public async Task EveryServerExplorerReportFindsRowsInTheShippedSeed()
        {
            settings.StandInSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = Assert.Single(controller.Servers);
            var rows = new Dictionary<string, int>();

            Assert.True(await controller.Login(server, "admin", "admin"));
            controller.SelectNode(controller.GetRootNode(server));

            // The callback receives each report's path and loaded list. rows.Add would throw if a
            // path came back twice. The next assertions require the Players report to be among
            // them and every report to load at least one row.
            Assert.Empty(controller.LoadAllReports((path, list) => rows.Add(path, list.Count)));
            Assert.Contains(@"Server Explorer>Player control>Players", rows.Keys);
            Assert.Empty(rows.Where(row => row.Value == 0).Select(row => row.Key));
        }

        [Fact]
        public async Task ReportOpenedWithRowsOfAnotherSelectedChecksItsActionsWithoutThem()
        {
            settings.StandInSeed = StandInLogin.ShippedSeed;
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = Assert.Single(controller.Servers);
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            Assert.True(await controller.Login(server, "admin", "admin"));
            var players = (BLReportNode)controller.GetRootNode(server).GetByPath(@"Player control\Players");
            players.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(players);
            Assert.True(await loaded.Task);
            controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
            // Records the log length so the next check searches only the entries written after the
            // switch to Player comments.
            var logged = TestLog.ReadMain().Length;

            controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Player control\Player comments"));
            // Every player row is still selected when Player comments opens. Its "Delete comment"
            // state check must not fail, so that check must not use the rows from Players.
            Assert.DoesNotContain("State of Delete comment failed", TestLog.ReadMain().Substring(logged));
        }
    }
}
