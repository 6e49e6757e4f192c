using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Mono's WinForms does not take forms on two threads at once: this form's test runs alone.
    /// </summary>
    [CollectionDefinition(nameof(ChangeAppearanceTests), DisableParallelization = true)]
    [Collection(nameof(ChangeAppearanceTests))]
    public class ChangeAppearanceTests
    {
        /// <summary>
        /// Static initializer, so the seed file is written once per test run and reused by both
        /// tests.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            // GetTempFileName creates an empty file with a unique name, which WriteAllText then
            // overwrites with the seed.
            var path = Path.GetTempFileName();

            // The assertions below rely on this seed: client types d and m, faces Brand and North,
            // the table attribute turbo, the custom tags hot and new given as System.String
            // objects, and the features WINDFALL and TICKETS only.
            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "features": [ "WINDFALL", "TICKETS" ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "GameClientAppearanceTypes", "name": "DesktopClient", "id": { "id": "d" } },
                      { "group": "GameClientAppearanceTypes", "name": "MobileClient", "id": { "id": "m" } },
                      { "group": "LevelsVisibility", "name": "PlayersChoice", "id": { "id": "lv0" } } ],
                    "TDictionary": [
                      { "name": "DYID_FACES", "items": [ { "id": { "id": "f1" }, "value": "Brand" }, { "id": { "id": "f2" }, "value": "North" } ] },
                      { "name": "SYNTH_SORTED_POKER_TABLE_ATTRIBUTES", "items": [ { "id": { "id": "a1" }, "value": "turbo" } ] },
                      { "name": "DYID_LEVELS_VISIBILITY", "items": [ { "id": { "id": "lv0" }, "value": "Players' choice" }, { "id": { "id": "lv1" }, "value": "Hidden" } ] } ],
                    "System.String": [ "hot", "new" ]
                  }
                }
                """);

            return path;
        }

        /// <summary>
        /// Returns a logged-in session backed by the shared seed file.
        /// </summary>
        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath);
        }

        /// <summary>
        /// Minimal report context with no filter and no selection. Only ReloadReport has an effect,
        /// counting calls so the form test can require exactly one reload after saving.
        /// </summary>
        private class ReportContext : IReportContext
        {
            public int Reloads;

            public BLBaseFilter CurrentFilter => null;

            public bool IsOpenCardAllowed => false;

            public IReadOnlyList<BLBase> SelectedObjects => new BLBase[0];

            public BLBase SelectedObject => null;

            /// <summary>
            /// Left empty so that only ReloadReport is counted and a plain Reload does not change
            /// the tally.
            /// </summary>
            public void Reload()
            {
            }

            /// <summary>
            /// Interlocked keeps the count exact even if the call arrives on a thread other than
            /// the test's.
            /// </summary>
            public void ReloadReport() => Interlocked.Increment(ref Reloads);

            public void ApplyData()
            {
            }

            public IReadOnlyList<BLBase> GetObjectsFromView() => new BLBase[0];
        }

        [Fact]
        public async Task FeaturesAreTheLoggedInSessionsOnes()
        {
            var server = await LogIn();

            // A Feature without an operator needs all its keys, and both WINDFALL and TICKETS are
            // seeded, so this is true.
            Assert.True(FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.WINDFALL, FeatureKeys.TICKETS), server));
            // EMAIL_NOTIFICATION is not seeded, so the AND fails.
            Assert.False(FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION), server));
            // With Or, one seeded key (TICKETS) is enough.
            Assert.True(FeatureManager.Instance.HasFeature(new Feature(FeatureOperator.Or, FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION), server));
            // FeatureNot holds because EMAIL_NOTIFICATION is absent from the session's features.
            Assert.True(FeatureManager.Instance.HasFeature(new FeatureNot(FeatureKeys.EMAIL_NOTIFICATION), server));
        }

        [Fact]
        public void ChangeAppearanceEditsTheFaceAndSavesEveryFaceOfTheSession()
        {
            // Blocks on the login because this test is synchronous. All form work then happens
            // inside the installed WinForms context, which is disposed at the end of the using
            // block.
            var server = LogIn().Result;
            var context = new ReportContext();

            using (WinFormsContext.Install())
            {
                // The form shows the loaded settings and the save through MainManager, bound to the test's context.
                MainManager.Start();
                // Opens the appearance form for face "Brand", bound to this test's counting
                // context.
                new ChangeAppearanceActionLogic("Brand", server, context).Call();

                // Single also asserts that exactly one such form is open.
                var form = Application.OpenForms.OfType<GameClientsAppearanceForm>().Single();
                // The test treats an enabled save button as the sign that loading has finished,
                // and edits nothing before that.
                WinFormsContext.WaitFor(() => PlayerGroupsTests.Find<Button>(form, "save").Enabled);
                var pages = PlayerGroupsTests.Find<TabControl>(form, "sectionsTabControl").TabPages.Cast<TabPage>().ToList();
                // tagsMenu is a private field read by reflection. The same menu instance is filled
                // by each tags presenter's ShowTagsMenu, so it is reused for the windfall tiles
                // below.
                var menu = (ContextMenuStrip)typeof(GameClientsAppearanceForm).GetField("tagsMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var gamesInList = PlayerGroupsTests.Find<AppearanceTagsControl<ClientsTagAppearanceRowViewModel, ClientsTagAppearanceRow>>(form, "gamesInListTagsControl").Presenter;

                // The checkbox on the first page is expected to end up as Brand's
                // myGamesHighlighting.enabled.
                Assert.Equal(6, pages.Count);
                ((CheckBox)pages[0].Controls["enabledCheckBox"]).Checked = true;
                // Only the desktop format gets a colour, so the saved formats are expected to read
                // "#00FF00" for desktop and null for mobile.
                PlayerGroupsTests.Find<TextBox>(PlayerGroupsTests.Find<Control>(form, "DesktopTextFormatControl"), "colorTextBox").Text = "#00FF00";
                // Each menu entry is a tag type with the tags still free to add. Before anything
                // is added, that is turbo under TableAttribute and hot, new under CustomTag.
                gamesInList.ShowTagsMenu();
                Assert.Equal(new[] { "TableAttribute: turbo", "CustomTag: hot, new" }, menu.Items.Cast<ToolStripMenuItem>()
                    .Select(item => item.Text + ": " + string.Join(", ", item.DropDownItems.Cast<ToolStripItem>().Select(tag => tag.Text))));
                ((ToolStripMenuItem)menu.Items[0]).DropDownItems[0].PerformClick();
                // The first drop-down item clicked just above added turbo as the only tag row.
                // After selecting the second tab and the first list row, the property grid is
                // expected to hold that same row object.
                PlayerGroupsTests.Find<TabControl>(form, "sectionsTabControl").SelectedIndex = 1;
                var tagsListBox = PlayerGroupsTests.Find<ListBox>(PlayerGroupsTests.Find<Control>(form, "gamesInListTagsControl"), "tagsListBox");
                tagsListBox.SelectedIndex = 0;
                Assert.Same(gamesInList.Tags.Single(), PlayerGroupsTests.Find<PropertyGrid>(PlayerGroupsTests.Find<Control>(form, "gamesInListTagsControl"), "tagPropertyGrid").SelectedObject);
                // Only the desktop colour is set. The saved turbo therefore becomes two per-client
                // entries, one "#FF0000" and one null.
                gamesInList.Tags.Single().DesktopColor = Color.Red;
                gamesInList.ShowTagsMenu();
                // With turbo used, the TableAttribute group drops out of the menu and only
                // CustomTag remains.
                Assert.Equal(new[] { "CustomTag" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
                // The windfall tiles control refills the shared menu, and its first item (hot) is
                // added. It is expected to be saved once per client type, d and m.
                PlayerGroupsTests.Find<AppearanceTagsControl<WindfallTileAppearanceViewModel, TileImagesRow>>(form, "windfallTilesTagsControl").Presenter.ShowTagsMenu();
                ((ToolStripMenuItem)menu.Items[0]).DropDownItems[0].PerformClick();
                menu.Close();

                // Save closes and disposes the form. Waiting for disposal makes sure the save has
                // completed before the server is queried.
                form.Save();
                WinFormsContext.WaitFor(() => form.IsDisposed);
            }
            // The save is expected to ask the report context for exactly one report reload.
            Assert.Equal(1, context.Reloads);

            var saved = SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENTS_APPEARANCE_SETTINGS, server).Result.Objects.Cast<TGameClientAppearance>().ToList();
            var brand = saved.Single(face => face.face == "Brand");

            // The default face (null, mapped to "") is saved along with Brand and the untouched
            // North, so every face of the session is written.
            Assert.Equal(new[] { "", "Brand", "North" }, saved.Select(face => face.face ?? "").OrderBy(face => face));
            Assert.True(brand.myGamesHighlighting.enabled);
            Assert.Equal(new[] { "#00FF00", null }, brand.myGamesHighlighting.formats.Select(format => format.color));
            Assert.Equal(new[] { ("turbo", "#FF0000"), ("turbo", null) }, brand.gamesInListHighlighting.tableAttributes.Select(tag => (tag.tag, tag.color)));
            // North was not edited, so its section stays off.
            Assert.False(saved.Single(face => face.face == "North").myGamesHighlighting.enabled);
            Assert.Equal(new[] { ("hot", "d"), ("hot", "m") }, brand.tileImageHighlighting.tags.Select(tag => (tag.tag, tag.clientType.id)));
        }
    }
}
