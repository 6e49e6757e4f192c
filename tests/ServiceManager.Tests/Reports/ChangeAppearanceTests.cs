using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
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
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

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
                      { "name": "DYID_LEVELS_VISIBILITY", "items": [ { "id": { "id": "lv0" }, "value": "Players' choice" }, { "id": { "id": "lv1" }, "value": "Hidden" } ] } ],
                    "System.String": [ "hot", "new" ]
                  }
                }
                """);

            return path;
        }

        private static async Task<ServerConnect> LogIn()
        {
            var server = new ServerConnect("appearance-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(SeedPath));

            Assert.True(await server.Login("admin", "secret"));

            return server;
        }

        private class ReportContext : IReportContext
        {
            public int Reloads;

            public BLBaseFilter CurrentFilter => null;

            public bool IsOpenCardAllowed => false;

            public IReadOnlyList<BLBase> SelectedObjects => new BLBase[0];

            public BLBase SelectedObject => null;

            public void Reload()
            {
            }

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

            Assert.True(FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.WINDFALL, FeatureKeys.TICKETS), server));
            Assert.False(FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION), server));
            Assert.True(FeatureManager.Instance.HasFeature(new Feature(FeatureOperator.Or, FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION), server));
            Assert.True(FeatureManager.Instance.HasFeature(new FeatureNot(FeatureKeys.EMAIL_NOTIFICATION), server));
        }

        [Fact]
        public async Task ChangeAppearanceEditsTheFaceAndSavesEveryFaceOfTheSession()
        {
            var server = await LogIn();
            var context = new ReportContext();
            string[] shown = null;
            Exception failure = null;

            void Pump(Func<bool> until, string what)
            {
                for (var i = 0; i < 1000 && !until(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Assert.True(until(), what);
            }

            var thread = new Thread(() =>
            {
                // Mono's WinForms queue does not serve a second UI thread: the calls return on the pool.
                WindowsFormsSynchronizationContext.AutoInstall = false;

                try
                {
                    new ChangeAppearanceActionLogic("Brand", server, context).Call();

                    var form = Application.OpenForms.OfType<GameClientsAppearanceForm>().Single();
                    var sections = form.Controls.OfType<CheckedListBox>().Single();

                    Pump(() => form.Controls.OfType<Button>().Single().Enabled, "shown");
                    shown = sections.Items.Cast<string>().ToArray();
                    sections.SetItemChecked(0, true);
                    form.Save();
                    Pump(() => form.IsDisposed, "closed " + context.Reloads);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            });

            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
            Assert.Null(failure);
            Assert.Equal(6, shown.Length);
            Assert.Equal(1, context.Reloads);

            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENTS_APPEARANCE_SETTINGS, server, typeof(GameClientAppearanceTransportConverter));
            var saved = await Task.WhenAll(result.Objects.Cast<GameClientAppearanceTransportConverter>().Select(converter => converter.CreateAsync()));

            Assert.Equal(new[] { "", "Brand", "North" }, saved.Select(face => face.Face ?? "").OrderBy(face => face));
            Assert.True(saved.Single(face => face.Face == "Brand").MyGamesHighlighting.Enabled);
            Assert.False(saved.Single(face => face.Face == "North").MyGamesHighlighting.Enabled);
        }
    }
}
