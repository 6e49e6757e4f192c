using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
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
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sm-filter-" + Guid.NewGuid());

        public FilterPanelTests()
        {
            string Pack(string id, string name, string status) => $$"""
                { "guid": { "id": "{{id}}" }, "name": "{{name}}", "status": { "id": "{{status}}" }, "total": 0, "avatars": [], "timezone": { "id": "Europe/Paris" },
                  "publishDate": "2024-05-01T08:00:00", "plannedPublishDate": "2024-05-01T06:00:00Z" }
                """;

            Directory.CreateDirectory(folder);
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
            ClientSettingsConfig.Instance.StandInSeed = Path.Combine(folder, "seed.json");
            ClientSettingsConfig.Instance.UserSettingsPath = Path.Combine(folder, "Servers.xml");
            PreferenceManager.Instance.Folder = folder;
        }

        public void Dispose()
        {
            WinFormsContext.UnbindMainManager();
        }

        [Fact]
        public async Task FilterPanelAboveTheGridReloadsTheReportWithItsFields()
        {
            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            var server = controller.Servers.Single();

            Assert.True(await controller.Login(server, "admin", "secret"));

            var packs = (BLReportNode)controller.GetRootNode(server).GetByPath(@"Player control\Avatars packs");
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var panel = new FilterPanel(controller.Grid);

            packs.List.CompleteLoad += (list, isLoaded) => loaded.TrySetResult(isLoaded);
            controller.SelectNode(packs);
            Assert.True(await loaded.Task);
            Assert.Equal(3, packs.List.Count);
            Assert.Equal(new[] { "Name:", "Status:" }, panel.Controls.OfType<Label>().Select(label => label.Text));

            var status = panel.Controls.OfType<CheckedListBox>().Single();
            Assert.Equal(new[] { "Unpublished", "Published" }, status.Items.Cast<object>().Select(status.GetItemText));
            status.SetItemChecked(1, true);
            panel.Controls.OfType<MemoEdit>().Single().EditValue = "A";
            loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            panel.Controls.OfType<Button>().Single(button => button.Name == "applyFilterButton").PerformClick();
            Assert.True(await loaded.Task);

            Assert.Equal(new[] { "Animals", "Default" }, packs.List.Cast<object>().Select(pack => pack.GetType().GetProperty("AvatarsPackName").GetValue(pack)));
            Assert.Equal("A", packs.Filter.GetType().GetProperty("PackName").GetValue(packs.Filter));
        }
    }
}
