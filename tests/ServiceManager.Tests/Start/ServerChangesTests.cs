/*
 * Drives the Server Explorer end to end on the WinForms UI thread. Each test configures
 * StandInLogin with a JSON seed, starts the controller, logs in and selects a report node. It then
 * changes a server object through a view model, a toolbar command or the Manage levels form, and
 * waits until the grid or form shows the change. Open is the shared entry path; OpenManageLevels
 * and Save wrap the levels form, reaching its private fields and click handler by reflection
 * through Field. The tests share the "WinForms windows" collection so they run one after another,
 * because they share the UI thread, the configured login and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutItems.Value;
using DevExpress.XtraTab;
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
        /// <summary>
        /// Starts with the seed (null: the shipped one) and the server's address, logs in and opens the report of the path.
        /// </summary>
        private static async Task<BLControllerBase> Open(string seed, string reportPath, string url = "http://main/")
        {
            // Configure runs before Bootstrap.Start so the controller starts against this seed and
            // address; a null seed reads the text of StandInLogin.ShippedSeed instead.
            StandInLogin.Configure(seed ?? File.ReadAllText(StandInLogin.ShippedSeed), url);

            var controller = Bootstrap.Start(new ServerExplorerDescriptor());
            // Single throws unless exactly one server is configured, so a second server entry
            // fails the test here.
            var server = controller.Servers.Single();

            // The shipped seed and the custom seeds use different admin passwords, so the password
            // is chosen by whether seed is null.
            Assert.True(await controller.Login(server, "admin", seed == null ? "admin" : "secret"));
            // GetByPath takes backslash-separated node captions; the wait below ends only once the
            // report has at least one row, so an empty report never satisfies it.
            controller.SelectNode(controller.GetRootNode(server).GetByPath(reportPath));
            WaitFor(() => controller.Grid.ReportGrid.Rows.Count > 0);

            return controller;
        }

        [Fact]
        public void SavedGameSettingsShowInTheGamesList()
        {
            // Inserts a permissions list after the operator's password and a features list after
            // the operators array, so this operator may open the Games list report.
            var seed = File.ReadAllText(CasinoGamesTests.SeedPath).Replace("\"secret\" } ],", "\"secret\", \"permissions\": [ \"Games list (Server Explorer)\" ] } ], \"features\": [ \"GENERAL\" ],");

            RunOnUiThread(async () =>
            {
                var controller = await Open(seed, @"Casino games\Games list");
                // Single fails if the list holds none or several games with this caption.
                var row = controller.Grid.ReportGrid.Rows.Cast<CasinoGamesReport>().Single(game => game.Caption == "Lucky 7");
                var viewModel = new GameSettingsViewModelFactory(row.Server).Create(CasinoGameClientAppearanceType.Casino, row.Guid, row.Wallet);
                var saved = new TaskCompletionSource<bool>();

                // The view model is loaded before PayoutPercent is set so the load cannot
                // overwrite the new value, and Saved is hooked before SaveCommand runs so its
                // result is not missed.
                await viewModel.Load();
                viewModel.PayoutPercent = 90;
                viewModel.Saved += saved.SetResult;
                viewModel.SaveCommand.Execute(null);
                Assert.True(await saved.Task);

                // Selecting the node again reloads the list; the wait passes once the row shows
                // the saved payout, formatted with one decimal as "90.0".
                controller.SelectNode(controller.GetRootNode(row.Server).GetByPath(@"Casino games\Games list"));
                WaitFor(() => controller.Grid.ReportGrid.Rows.Cast<CasinoGamesReport>().Single(game => game.Caption == "Lucky 7").PayoutPercent == "90.0");
            });
        }

        [Fact]
        public void ApprovedAvatarShowsInTheOpenList()
        {
            RunOnUiThread(async () =>
            {
                // Seeds one awaiting custom avatar, the session constants and status dictionary
                // that map both status ids to names, and an operator allowed to approve avatars.
                var controller = await Open("""
                    {
                      "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Custom avatars (Server Explorer)", "Approve avatar" ] } ],
                      "features": [ "GENERAL" ],
                      "objects": {
                        "TSessionConstant": [ { "group": "AvatarStatuses", "name": "Awaiting", "id": { "id": "a-awaiting" } }, { "group": "AvatarStatuses", "name": "Approved", "id": { "id": "a-approved" } } ],
                        "TDictionary": [ { "name": "DYID_AVATAR_STATUS", "items": [ { "id": { "id": "a-awaiting" }, "value": "Awaiting" }, { "id": { "id": "a-approved" }, "value": "Approved" } ] } ],
                        "TCustomAvatar": [ { "guid": { "id": "av1" }, "player": { "name": "bob" }, "custom": true, "status": { "id": "a-awaiting" } } ]
                      }
                    }
                    """, @"Player control\Custom avatars");

                // All rows, here the single avatar, are selected because the Approve tool acts on
                // the selection.
                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows;
                // The Yes answer is queued before the click so it answers the confirmation the
                // command shows.
                AnswerNextMessage(DialogResult.Yes);
                Tool(controller, "Approve avatar").ClickCommand.Execute(false);

                // The status cell moves from the awaiting name to the approved one once the list
                // refreshes.
                WaitFor(() => ((CustomAvatarsReport)controller.Grid.ReportGrid.Rows.Single()).Status.Value == "Approved");
            });
        }

        [Fact]
        public void DeletedCommentLeavesTheOpenList()
        {
            RunOnUiThread(async () =>
            {
                var controller = await Open(null, @"Player control\Player comments");
                // The row count is taken before deleting, so the wait can expect exactly one row
                // fewer; Open already guarantees at least one row to select.
                var count = controller.Grid.ReportGrid.Rows.Count;

                controller.Grid.ReportGrid.SelectedRows = controller.Grid.ReportGrid.Rows.Take(1).ToList();
                AnswerNextMessage(DialogResult.Yes);
                Tool(controller, "Delete comment").ClickCommand.Execute(false);

                WaitFor(() => controller.Grid.ReportGrid.Rows.Count == count - 1);
            });
        }

        [Fact]
        public void EveryCellOfTheShippedPlayerNotificationsIsRead()
        {
            RunOnUiThread(async () =>
            {
                var controller = await Open(null, @"News & notifications\Player notifications");

                foreach (var row in controller.Grid.ReportGrid.Rows)
                {
                    // ToList forces the lazy Select so each column's runs, description and icon
                    // getters really run for every row; the test passes when none of them throws.
                    controller.Grid.ReportGrid.Columns.Select(column => (column.GetRuns(row), column.GetDescription(row), column.GetIcon(row))).ToList();
                }
            });
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a misspelled field makes GetValue
            // throw here.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Manage levels of the rows, once its level is shown.
        /// </summary>
        private static CompPointsLevelsForm OpenManageLevels(BLControllerBase controller, IReadOnlyList<object> rows)
        {
            // The selection is set first because the Manage levels tool acts on the selected rows.
            controller.Grid.ReportGrid.SelectedRows = rows;
            Tool(controller, "Manage levels").ClickCommand.Execute(false);
            // The form opens asynchronously, so the code waits until it appears in
            // Application.OpenForms and then expects exactly one.
            WaitFor(() => Application.OpenForms.OfType<CompPointsLevelsForm>().Any());
            var form = Application.OpenForms.OfType<CompPointsLevelsForm>().Single();

            // A non-null currentLevel marks the form as loaded; callers edit the form only after
            // this.
            WaitFor(() => Field<CompPointsLevel>(form, "currentLevel") != null);

            return form;
        }

        private static void Save(CompPointsLevelsForm form)
        {
            // Invokes the private click handler directly with a null sender, as the Save button
            // would, then waits until the form is disposed.
            form.GetType().GetMethod("saveButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            WaitFor(() => form.IsDisposed);
        }

        [Fact]
        public void LevelIconIsShownWhenManageLevelsOpensAgain()
        {
            RunOnUiThread(async () =>
            {
                // Adds the Levels report permission and the GENERAL feature to the form seed's
                // operator and opens against StandInLogin.LocalUrl instead of the default address.
                var controller = await Open(File.ReadAllText(LevelsTests.FormSeedPath)
                    .Replace("\"Manage levels\" ] } ]", "\"Manage levels\", \"Levels (Server Explorer)\" ] } ], \"features\": [ \"GENERAL\" ]"), @"Comppoints\Levels", StandInLogin.LocalUrl);
                var icon = new MemoryStream();

                // A blank 40×40 PNG is the icon, so its size can be recognised when the form loads
                // it back.
                new Bitmap(40, 40).Save(icon, ImageFormat.Png);

                // The first pass sets the icon and saves; the second reopens the same level and
                // waits until iconEdit shows an image of 40×40, proving the saved icon is read
                // back.
                foreach (var save in new[] { true, false })
                {
                    var form = OpenManageLevels(controller, controller.Grid.ReportGrid.Rows.Take(1).ToList());

                    if (save)
                    {
                        Field<ImageHelper>(form, "iconHelper").InitImage(new FileStorageItem(icon.ToArray()));
                        Save(form);
                    }
                    else
                    {
                        WaitFor(() => Field<PictureEdit>(form, "iconEdit").Image?.Size == new Size(40, 40));
                        form.Close();
                    }
                }
            });
        }

        [Fact]
        public void LevelRenamedInManageLevelsIsListedByItsNewName()
        {
            RunOnUiThread(async () =>
            {
                var controller = await Open(null, @"Comppoints\Levels");
                var bronze = controller.Grid.ReportGrid.Rows.Cast<BLCompPointsLevelsReport>().Single(level => level.Name == "Bronze");

                var form = OpenManageLevels(controller, new[] { bronze });

                ((ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>)Field<XtraTabControl>(form, "localizationTabControl").SelectedTabPage).Content.LevelName = "Copper";
                Save(form);

                // After the rename, a levels filter over the same server is loaded through the
                // selector view model, with one existing and one unknown id selected.
                var filter = new LevelsFilter(new SelectorParameters(new LevelSelectorAttribute(true), bronze.Server));
                var model = new PlayerLevelsSelectorLayoutItemValueViewModel(new PlayerLevelRepository(bronze.Server)) { Value = filter };

                filter.SelectItems(new[] { new BLBaseGUID("lvl-silver"), new BLBaseGUID("gone") });
                Assert.True(await ((IAsyncLoadItemValueViewModel)model).Load());
                // The items list an "N/A" entry first and the renamed Copper in place of Bronze,
                // and the selection keeps only lvl-silver, so the unknown id is dropped on load.
                Assert.Equal(new[] { "N/A", "Copper", "Silver", "Gold" }, filter.Items.Values);
                Assert.Equal(new[] { new BLBaseGUID("lvl-silver") }, filter.GetSelectedIds());
            });
        }
    }
}
