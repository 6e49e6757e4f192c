using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom;
using Com.Torsatra.ServiceManager.ReportsBase;
using Xunit;
using static ServiceManager.Tests.BootstrapTests;
using static ServiceManager.Tests.WinFormsContext;

namespace ServiceManager.Tests
{
    /// <summary>
    /// The server's objects as the Server Explorer's lists and windows show them after a change.
    /// </summary>
    [Collection("WinForms windows")]
    public class ServerChangesTests
    {
        public ServerChangesTests()
        {
            StandInLogin.Configure("""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Custom avatars (Server Explorer)", "Approve avatar" ] } ],
                  "features": [ "GENERAL" ],
                  "objects": {
                    "TSessionConstant": [ { "group": "AvatarStatuses", "name": "Awaiting", "id": { "id": "a-awaiting" } }, { "group": "AvatarStatuses", "name": "Approved", "id": { "id": "a-approved" } } ],
                    "TDictionary": [ { "name": "DYID_AVATAR_STATUS", "items": [ { "id": { "id": "a-awaiting" }, "value": "Awaiting" }, { "id": { "id": "a-approved" }, "value": "Approved" } ] } ],
                    "TCustomAvatar": [ { "guid": { "id": "av1" }, "player": { "name": "bob" }, "custom": true, "status": { "id": "a-awaiting" } } ]
                  }
                }
                """);
        }

        [Fact]
        public void ApprovedAvatarShowsInTheOpenList()
        {
            RunOnUiThread(async () =>
            {
                var controller = Bootstrap.Start(new ServerExplorerDescriptor());
                var server = controller.Servers.Single();

                Assert.True(await controller.Login(server, "admin", "secret"));
                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Player control\Custom avatars"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.Count == 1);
                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
                AnswerNextMessage(DialogResult.Yes);
                Tool(controller, "Approve avatar").ClickCommand.Execute(false);

                WaitFor(() => ((CustomAvatarsReport)controller.Grid.ReportGrid.Rows.Single()).Status.Value == "Approved");
            });
        }
    }
}
