using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom;
using Com.Torsatra.ServiceManager.ReportsBase;
using DevExpress.XtraEditors;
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

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void LevelIconIsShownWhenManageLevelsOpensAgain()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);

            port.Start();
            StandInLogin.Configure(File.ReadAllText(LevelsTests.FormSeedPath)
                .Replace("\"Manage levels\" ] } ]", "\"Manage levels\", \"Levels (Server Explorer)\" ] } ], \"features\": [ \"GENERAL\" ]"),
                "http://localhost:" + ((IPEndPoint)port.LocalEndpoint).Port);
            port.Stop();

            RunOnUiThread(async () =>
            {
                var controller = Bootstrap.Start(new ServerExplorerDescriptor());
                var server = controller.Servers.Single();
                var icon = new MemoryStream();

                new Bitmap(40, 40).Save(icon, ImageFormat.Png);
                Assert.True(await controller.Login(server, "admin", "secret"));
                controller.SelectNode(controller.GetRootNode(server).GetByPath(@"Comppoints\Levels"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.Count == 2);

                foreach (var save in new[] { true, false })
                {
                    controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows.Take(1).ToList();
                    Tool(controller, "Manage levels").ClickCommand.Execute(false);
                    WaitFor(() => Application.OpenForms.OfType<CompPointsLevelsForm>().Any());
                    var form = Application.OpenForms.OfType<CompPointsLevelsForm>().Single();

                    WaitFor(() => Field<CompPointsLevel>(form, "currentLevel") != null);

                    if (save)
                    {
                        Field<ImageHelper>(form, "iconHelper").InitImage(new FileStorageItem(icon.ToArray()));
                        form.GetType().GetMethod("saveButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                        WaitFor(() => form.IsDisposed);
                    }
                    else
                    {
                        WaitFor(() => Field<PictureEdit>(form, "iconEdit").Image?.Size == new Size(40, 40));
                        form.Close();
                    }
                }
            });
        }
    }
}
