/*
 * Checks how reports are indexed, how the navigation tree and saved presets are built, and which
 * actions survive permission checks. Every server reads one JSON seed, written once to a temp
 * file, which sets the operator's permissions, the features and the balance rows. The constructor
 * runs before each test and installs a new registry built from TestExplorer together with the
 * shared features initializer, so the nested descriptor classes define every report the tests see.
 * Each test logs in as the seeded admin, drives a TestController or a BLReportNode, and asserts on
 * the resulting folders, filters, rows and actions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;
using Xunit;

namespace ServiceManager.Tests
{
    [Collection("ConfigurationManager")]
    public class ReportsBaseTests
    {
        private const string Explorer = "Test Explorer";

        /// <summary>
        /// The initializer knows only "F1", so after Init "Unknown" stays disabled even though the
        /// seed and the Init call both list it.
        /// </summary>
        private static readonly FeaturesInitializer Features = new FeaturesInitializer(new[] { "F1" });

        /// <summary>
        /// Set once by the static initializer, so every server from NewServer reads the same seed
        /// file.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();

        public ReportsBaseTests()
        {
            // A new registry for each test, so reports indexed by an earlier test's Init are gone
            // before the next Init.
            ConfigurationManager.Reports = new ReportsRegistry(new TestExplorer());
            ConfigurationManager.SetFeaturesInitializer(Features);
            // Tree preferences saved by one test are written to this folder and read back by the
            // controller when it logs in.
            PreferenceManager.Instance.Folder = Path.Combine(Path.GetTempPath(), "sm-tests-prefs");
        }

        /// <summary>
        /// The protected serialization constructor lets BLBaseFilter.SerializeFilter round-trip
        /// this filter into preferences. The load test sets expenseOrRevenue to "Revenue" and gets
        /// back only the seeded rows b1 and b3.
        /// </summary>
        [Serializable]
        private class BalanceFilter : BLBaseFilter
        {
            public string expenseOrRevenue;

            public BalanceFilter(IServer server)
                : base(server)
            {
            }

            protected BalanceFilter(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }

        /// <summary>
        /// Each subclass loads ClubGamesBalanceReport rows through GET_ACC_CLUB_GAMES_BALANCE with
        /// a BalanceFilter. Its permission is "View " plus the title, so "Balance" needs "View
        /// Balance" and "Actions" needs "View Actions", and the seed grants both.
        /// </summary>
        private class TestReport : ReportDescriptor, ITreeConfigReportItem
        {
            private readonly string title;

            public TestReport(string title)
            {
                this.title = title;
            }

            public override string Title => title;

            public override MethodId LoadingMethodId => MethodIdCM.GET_ACC_CLUB_GAMES_BALANCE;

            public override Type TargetObjectType => typeof(ClubGamesBalanceReport);

            public override Type FilterReportType => typeof(BalanceFilter);

            public override PermissionsInfo PermissionsInfo => new PermissionsInfo("View " + title);
        }

        /// <summary>
        /// Has one row action, which needs the "Act" permission. ReportTree registers this type
        /// twice, and the first test expects the second registration to be logged as already
        /// existing and left out of the index.
        /// </summary>
        private class BalanceReport : TestReport
        {
            public BalanceReport()
                : base("Balance")
            {
            }

            public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[] { new RowAction("Act") };
        }

        /// <summary>
        /// Takes whatever action tree a test passes in. As TestExplorer's root report it is built
        /// with no actions.
        /// </summary>
        private class ActionsReport : TestReport
        {
            private readonly ITreeConfigActionItem[] actions;

            public ActionsReport(params ITreeConfigActionItem[] actions)
                : base("Actions")
            {
                this.actions = actions;
            }

            public override IList<ITreeConfigActionItem> ActionTree => actions;
        }

        private class TestExplorer : ExplorerDescriptor
        {
            public override string Id => "TestExplorer";

            public override string Name => Explorer;

            public override string ShortName => "TE";

            public override ReportDescriptor RootReport => new ActionsReport();

            /// <summary>
            /// Only Balance, Players balance and Summary come back from GetSupportTypes for the
            /// seeded operator. The casino balance descriptor and the second BalanceReport do not.
            /// The separator ahead of Inner puts a _FOLDER_SEPARATOR_ marker into that folder's
            /// path and makes the tree node report ContainsSeparator.
            /// </summary>
            public override ICollection<ITreeConfigReportItem> ReportTree => new ITreeConfigReportItem[]
            {
                new ReportFolder("Accounting", new BalanceReport(), new ReportSeparator(), new ReportFolder("Inner", new AccPlayersBalanceDescriptor())),
                new AccSummaryDescriptor(),
                new BalanceReport(),
                new AccCasinoBalanceDescriptor()
            };
        }

        /// <summary>
        /// The permission string is also the caption. ExecutedOn is static, so it keeps the last
        /// row any instance ran on, across tests.
        /// </summary>
        private class RowAction : SingleSelectionAction
        {
            private readonly string permission;

            public RowAction(string permission)
            {
                this.permission = permission;
            }

            protected override string Permission => permission;

            public static BLBase ExecutedOn { get; private set; }

            public override string GetCaption() => permission;

            protected override void Execute(BLBase selectedObject)
            {
                ExecutedOn = selectedObject;
            }
        }

        /// <summary>
        /// Needs "Denied", which the seed never grants, yet the action-tree test expects "Anyone"
        /// to be kept. Its state check always returns Normal.
        /// </summary>
        private class AnyoneAction : SpecialAction
        {
            protected override string Permission => "Denied";

            public override string GetCaption() => "Anyone";

            public override ActionState CheckActionState(ActionArgs args) => ActionState.Normal;

            protected override void Execute(ActionArgs args)
            {
            }
        }

        /// <summary>
        /// Pairs TestExplorer with a navigator over the ClientSettingsConfig singleton. OpenObject
        /// does nothing, so selecting a row opens nothing.
        /// </summary>
        private class TestController : BLControllerBase
        {
            public TestController()
                : base(new TestExplorer(), new TreeNavigatorViewModel(ClientSettingsConfig.Instance))
            {
            }

            public override void OpenObject(BLBase obj, bool readOnly, ISaver saver)
            {
            }
        }

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // A raw interpolated string with $$, so single braces stay JSON and the type name goes
            // in through {{...}}. Rows b1 and b3 are "Revenue" and b2 is "Expense".
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "View Balance", "Players balance (Server Explorer)", "Summary (Server Explorer)", "View Actions", "Act" ] } ],
                  "features": [ "F1", "Unknown" ],
                  "objects": {
                    "{{typeof(TAccCasinoBalance).FullName}}": [
                      { "guid": { "id": "b1" }, "expenseOrRevenue": "Revenue" },
                      { "guid": { "id": "b2" }, "expenseOrRevenue": "Expense" },
                      { "guid": { "id": "b3" }, "expenseOrRevenue": "Revenue" } ]
                  }
                }
                """);

            return path;
        }

        private static ServerConnect NewServer()
        {
            // Each call gets a new Guid in its name, so servers made by different tests never
            // share a name.
            return new ServerConnect("rb-" + Guid.NewGuid(), "local", new ServerStandIn(SeedPath));
        }

        private static TreeNodeWrapper Saved(string name, string expenseOrRevenue, IServer server)
        {
            // The preference node's Name becomes the tree node's name, and Data holds the
            // serialized filter that the node restores.
            return new TreeNodeWrapper { Name = name, Data = BLBaseFilter.SerializeFilter(new BalanceFilter(server) { expenseOrRevenue = expenseOrRevenue }) };
        }

        [Fact]
        public async Task InitIndexesTheReportsOnceAndNeedsFeatures()
        {
            var server = NewServer();
            var configuration = ConfigurationManager.Instance;
            var features = new BLFeaturesConfig(new[] { new BLFeatureConfigItem("F1"), new BLFeatureConfigItem("Unknown") });

            await server.Login("admin", "secret");

            // An empty feature list makes Init throw before any report is indexed.
            Assert.Throws<TorsatraException>(() => configuration.Init(new BLFeaturesConfig(new BLFeatureConfigItem[0]), server));

            configuration.Init(features, server);

            // Each entry is the folder path, "|", then the title. The Inner folder's path carries
            // the separator marker, Summary has an empty folder, and the duplicate Balance appears
            // only once.
            Assert.Equal(new[] { "Accounting|Balance", @"Accounting\_FOLDER_SEPARATOR_Inner|Players balance", "|Summary" },
                new TestController().GetSupportTypes(server).Select(report => report.DefaultFolder + "|" + report.Title));
            Assert.Contains("Report " + typeof(BalanceReport).FullName + " already exists",
                TestLog.ReadMain());
            Assert.True(Features.IsEnabled("F1", server));
            Assert.False(Features.IsEnabled("Unknown", server));
            // A second Init without a Reset in between throws.
            Assert.Throws<TorsatraException>(() => configuration.Init(features, server));

            // Reset makes Init work again. The final Reset leaves the shared configuration clear
            // for later tests in the collection.
            configuration.Reset(server);
            configuration.Init(features, server);
            configuration.Reset(server);
        }

        [Fact]
        public async Task TreeIsBuiltFromTheReportsAndTheSavedPreferences()
        {
            var server = NewServer();
            var preferences = PreferenceManager.Instance;
            var balanceId = typeof(BalanceReport).FullName;
            // A preset's key is its report's id, then PRESET_SPLITTER, then a number. Under that
            // key the preset is stored as a child of Balance.
            var presetId = balanceId + BLNodeManager.PRESET_SPLITTER + "1";

            preferences.SaveTreePrefs(server, Explorer, balanceId, Saved("Balance", "Expense", server));
            preferences.SaveTreePrefs(server, Explorer, presetId, Saved("Revenue only", "Revenue", server));
            // No report has the id "Gone.Report", so this entry is expected to be dropped at
            // login, and the last assertion finds only the two remaining keys.
            preferences.SaveTreePrefs(server, Explorer, "Gone.Report", Saved("Gone", "Other", server));

            var controller = new TestController();
            var root = controller.AddServer(server);

            Assert.True(await controller.Login(server, "admin", "secret"));

            var balance = (BLReportNode)root.GetByPath(@"Accounting\Balance");
            var preset = (BLPresetReportNode)balance.GetByPath("Revenue only");

            // Top level holds only Accounting and Summary. The second Balance and the casino
            // balance report do not appear as nodes.
            Assert.Equal(new[] { "Accounting", "Summary" }, root.TreeNode.Nodes.Select(node => node.Name));
            Assert.True(root.GetByPath(@"Accounting\Inner").TreeNode.ContainsSeparator);
            Assert.IsType<BLReportNode>(root.GetByPath(@"Accounting\Inner\Players balance"));
            // The filter comes from the saved preference, "Expense", and not from a default, and
            // the preset gets its own "Revenue" filter.
            Assert.Equal("Expense", ((BalanceFilter)balance.Filter).expenseOrRevenue);
            Assert.Equal("Revenue", ((BalanceFilter)preset.Filter).expenseOrRevenue);
            Assert.Same(preset, balance.Presets.Values.Single());
            Assert.Equal(new[] { balanceId, presetId }, preferences.LoadTreesPrefs(server, Explorer).Keys.OrderBy(key => key));

            await controller.Logout(server);

            // Logging out removes the server's child nodes and clears the authorization.
            Assert.Empty(root.TreeNode.Nodes);
            Assert.False(server.IsAuthorized);
        }

        [Fact]
        public async Task ActionTreeKeepsPermittedActionsAndNonEmptyFolders()
        {
            var server = NewServer();

            await server.Login("admin", "secret");

            // Expected result: "Act" is kept and the first "Denied" is dropped. "Empty" is dropped
            // because all of its children are denied. "Full" is kept with only "Act", the
            // separator stays between kept items, and "Anyone" is kept.
            var tree = new BLReportNode(new NodeParams(Explorer, new ActionsReport(
                new RowAction("Act"),
                new RowAction("Denied"),
                new ActionFolder("Empty", new RowAction("Denied")),
                new ActionFolder("Full", new RowAction("Denied"), new RowAction("Act")),
                new ActionSeparator(),
                new AnyoneAction()), server)).ActionTree;

            Assert.Equal(new[] { "Act", "Full", null, "Anyone" }, tree.Select(item => item is ActionSeparator ? null : item.GetCaption()));
            Assert.Equal(new[] { "Act" }, ((ActionFolder)tree[1]).ActionTree.Select(item => item.GetCaption()));
            // Separators around a single denied action leave nothing, so the whole tree comes out
            // empty.
            Assert.Empty(new BLReportNode(new NodeParams(Explorer, new ActionsReport(
                new ActionSeparator(), new RowAction("Denied"), new ActionSeparator()), server)).ActionTree);
        }

        [Fact]
        public async Task SelectedReportLoadsFromTheServerWithItsActions()
        {
            var server = NewServer();
            var controller = new TestController();
            var root = controller.AddServer(server);

            Assert.True(await controller.Login(server, "admin", "secret"));

            var balance = (BLReportNode)root.GetByPath(@"Accounting\Balance");
            // RunContinuationsAsynchronously keeps the test's continuation from running inline
            // inside the CompleteLoad handler.
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            ((BalanceFilter)balance.Filter).expenseOrRevenue = "Revenue";
            balance.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(balance);

            Assert.True(await loaded.Task);
            Assert.Equal(new[] { "b1", "b3" }, balance.List.Select(row => row.Guid.Value));
            Assert.All(balance.List, row => Assert.Equal("Revenue", ((ClubGamesBalanceReport)row).ExpenseOrRevenue));
            Assert.Equal(balance.List, controller.Grid.ReportGrid.Rows);

            // The seed grants "Act", so exactly one action tool item is shown.
            var act = Assert.Single(controller.TreeNavigator.ActionToolItems.OfType<ActionToolItemViewModel>());
            Assert.Equal("Act", act.Name);
            // Selects b3, the second loaded row, so the click must pass that exact object to
            // Execute.
            controller.Grid.ReportGrid.SelectedRows = new object[] { balance.List[1] };
            act.ClickCommand.Execute(false);
            Assert.Same(balance.List[1], RowAction.ExecutedOn);
            Assert.Empty(controller.LoadAllReports());
        }
    }
}
