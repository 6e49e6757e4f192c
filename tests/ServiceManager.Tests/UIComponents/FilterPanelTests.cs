/*
 * Tests the filter panel placed above a report grid. The constructor writes a seed with three
 * avatar packs and a one-server list into a fresh temp folder, then points ClientSettingsConfig
 * and PreferenceManager at them; this process-wide state is why the class joins the
 * ConfigurationManager collection. OpenReport starts the controller, logs in, builds a FilterPanel
 * on the grid and selects the node. Load and Apply await the list's CompleteLoad event, so every
 * assertion runs only after the reload finishes. Dispose unbinds the main manager so the next test
 * can start again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using DevExpress.XtraEditors;
using Xunit;

namespace ServiceManager.Tests
{
    [Collection("ConfigurationManager")]
    public class FilterPanelTests : IDisposable
    {
        /// <summary>
        /// A new Guid per test instance keeps each test's files apart from others and from
        /// leftovers.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sm-filter-" + Guid.NewGuid());

        public FilterPanelTests()
        {
            // The raw string uses two dollar signs, so single braces stay JSON and double braces
            // interpolate the pack's id, name and status.
            string Pack(string id, string name, string status) => $$"""
                { "guid": { "id": "{{id}}" }, "name": "{{name}}", "status": { "id": "{{status}}" }, "total": 0, "avatars": [], "timezone": { "id": "Europe/Paris" },
                  "publishDate": "2024-05-01T08:00:00", "plannedPublishDate": "2024-05-01T06:00:00Z" }
                """;

            Directory.CreateDirectory(folder);
            // Two packs get the published status s1 and one the unpublished s0; the filter test
            // relies on this split.
            File.WriteAllText(Path.Combine(folder, "seed.json"), $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Avatars packs (Server Explorer)" ] } ],
                  "features": [ "GENERAL" ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "AvatarsPackStatusIds", "name": "Unpublished", "id": { "id": "s0" } },
                      { "group": "AvatarsPackStatusIds", "name": "Published", "id": { "id": "s1" } } ],
                    "TDictionary": [ { "name": "SYNTH_AVATARS_PACK_STATUS", "items": [ { "id": { "id": "s0" }, "value": "Unpublished" }, { "id": { "id": "s1" }, "value": "Published" } ] } ],
                    "{{typeof(TAvatarsPackListItem).FullName}}": [ {{Pack("p1", "Animals", "s1")}}, {{Pack("p2", "Cars", "s0")}}, {{Pack("p3", "Default", "s1")}} ]
                  }
                }
                """);
            File.WriteAllText(Path.Combine(folder, "Servers.xml"), "<servers><server name=\"Main\" url=\"http://main/\" /></servers>");
            // The settings are pointed at the folder only after both files are written.
            ClientSettingsConfig.Instance.StandInSeed = Path.Combine(folder, "seed.json");
            ClientSettingsConfig.Instance.UserSettingsPath = Path.Combine(folder, "Servers.xml");
            PreferenceManager.Instance.Folder = folder;
        }

        public void Dispose()
        {
            WinFormsContext.UnbindMainManager();
        }

        /// <summary>
        /// Starts, logs in as admin with the password and opens the report of the path with the
        /// filter panel above its grid.
        /// </summary>
        private static async Task<(BLReportNode Node, FilterPanel Panel)> OpenReport(string path, string password)
        {
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = controller.Servers.Single();

            Assert.True(await controller.Login(server, "admin", password));

            var node = (BLReportNode)controller.GetRootNode(server).GetByPath(path);
            var panel = new FilterPanel(controller.Grid);

            await Load(node, () => controller.SelectNode(node));
            return (node, panel);
        }

        private static async Task Load(BLReportNode node, Action start)
        {
            // RunContinuationsAsynchronously keeps the awaiting test from continuing inline inside
            // the CompleteLoad handler.
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            // The handler is added before start() so a load that completes at once is not missed;
            // TrySetResult ignores later loads, so only the first completion counts.
            node.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            start();
            Assert.True(await loaded.Task);
        }

        private static Task Apply(BLReportNode node, FilterPanel panel)
        {
            // The apply button's PerformClick is passed as the start action, so the reload it
            // triggers is awaited.
            return Load(node, panel.Controls.OfType<Button>().Single(button => button.Name == "applyFilterButton").PerformClick);
        }

        [Fact]
        public async Task FilterPanelAboveTheGridReloadsTheReportWithItsFields()
        {
            var (packs, panel) = await OpenReport(@"Player control\Avatars packs", "secret");

            Assert.Equal(3, packs.List.Count);
            Assert.Equal(new[] { "Name:", "Status:" }, panel.Controls.OfType<Label>().Select(label => label.Text));

            var status = panel.Controls.OfType<CheckedListBox>().Single();
            Assert.Equal(new[] { "Unpublished", "Published" }, status.Items.Cast<object>().Select(status.GetItemText));
            // Checking index 1 selects Published and the name field gets "A"; of the three packs
            // the unpublished one drops out, leaving two, and the filter's PackName holds the
            // typed text.
            status.SetItemChecked(1, true);
            panel.Controls.OfType<MemoEdit>().Single().EditValue = "A";
            await Apply(packs, panel);

            Assert.Equal(new[] { "Animals", "Default" }, packs.List.Cast<object>().Select(pack => pack.GetType().GetProperty("AvatarsPackName").GetValue(pack)));
            Assert.Equal("A", packs.Filter.GetType().GetProperty("PackName").GetValue(packs.Filter));
        }

        [Fact]
        public async Task SuspiciousHandsFilterKeepsTheHandsOfItsDaysAndGameAtHighStakesLosingAtLeastItsAmount()
        {
            // Switches to the shipped seed before OpenReport starts; the shipped seed is opened
            // with the other password.
            ClientSettingsConfig.Instance.StandInSeed = StandInLogin.ShippedSeed;
            var (hands, panel) = await OpenReport(@"Poker games\Suspicious poker hands", "admin");

            Assert.Equal(4, hands.List.Count);
            Assert.Equal(new[] { "Date:", "Game:", "High stake:", "Wallets:", "Seats:", "Loss at least:", "Rake at least:", "Suspicions:" }, panel.Controls.OfType<Label>().Select(label => label.Text));

            // The second panel control holds the two date pickers of the day range; both get a
            // value and are checked so both bounds apply.
            var days = panel.Controls[1].Controls.OfType<DateTimePicker>().ToList();

            (days[0].Value, days[0].Checked, days[1].Value, days[1].Checked) = (new DateTime(2026, 12, 12), true, new DateTime(2026, 12, 14), true);
            await Apply(hands, panel);
            // The day range keeps three of the four hands.
            Assert.Equal(new[] { "sh-2", "sh-3", "sh-4" }, hands.List.Cast<BLBase>().Select(hand => hand.Guid.Value));

            var game = panel.Controls.OfType<CheckedListBox>().First();

            // The Omaha item of the first checked list is found by its text, not by a fixed index.
            game.SetItemChecked(game.Items.Cast<object>().Select(game.GetItemText).ToList().IndexOf("Omaha"), true);
            panel.Controls.OfType<CheckEdit>().Single().EditValue = true;
            panel.Controls.OfType<SpinEdit>().ElementAt(1).EditValue = 20m;
            // The game, high-stake and spin-edit conditions combine with the day range, leaving
            // only one hand.
            await Apply(hands, panel);

            Assert.Equal(new[] { "sh-4" }, hands.List.Cast<BLBase>().Select(hand => hand.Guid.Value));
        }
    }
}
