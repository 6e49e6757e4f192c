/*
 * Tests the SMS providers tool against a seeded server. The list comes from SimplifiedServiceCall
 * with SmsProvidersDescriptor's loading method and target type. Rows that are not disabled feed an
 * SmsProviderViewModel, and SmsProviderRepository loads and saves one provider. The checks cover
 * list captions and statistics, per-face properties and statistics lines, saving one property
 * while the other property and the server's statistics stay, and which faces count as changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;

namespace ServiceManager.Tests
{
    public class SmsProvidersTests
    {
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // The operator is granted the SMS provider edit permission; p1 has a web config and
            // only mobile statistics, while the off row has no type and becomes the disabled row.
            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Edit SMS provider settings" ] } ],
                  "objects": {
                    "TDictionary": [ { "name": "DYID_SMS_PROVIDER_TYPE", "items": [ { "id": { "id": "twilio" }, "value": "Twilio" } ] } ],
                    "TSmsProviderListItem": [
                      { "guid": { "id": "p1" }, "type": { "id": "twilio" }, "faces": [ "web", "mobile" ], "sendingStatsTotal": 12, "sendingStatsFailed": 2 },
                      { "guid": { "id": "off" } } ],
                    "TSmsProvider": [ { "guid": { "id": "p1" }, "type": { "id": "twilio" },
                      "faceConfigs": [ { "face": "web", "enabled": true, "properties": { "sender": "Casino", "key": "k1" } } ],
                      "faceStatistics": [ { "face": "mobile", "days": [ { "dayStarted": "2024-05-01T00:00:00", "successes": [ { "source": "Login", "count": 10 } ], "failures": 2 } ],
                        "errors": [ { "date": "2024-05-01T10:00:00", "maskedPhone": "+33****12", "text": "Timeout" } ] } ] } ]
                  }
                }
                """);

            return path;
        }

        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath);
        }

        private static async Task<SmsProviderViewModel> Open(IServer server)
        {
            var descriptor = new SmsProvidersDescriptor();
            var list = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var rows = list.Objects.Cast<SmsProviderReport>().ToList();
            // Only rows that are not disabled can be edited, and the view model opens on the first
            // of them.
            var editable = rows.Where(row => !row.NotificationDisabled).ToList();
            var viewModel = new SmsProviderViewModel(editable, editable[0].Name, editable[0].Guid, new SmsProviderRepository(server));

            await viewModel.Load();

            return viewModel;
        }

        [Fact]
        public async Task ProvidersListShowsNamesStatisticsAndTheDisabledRow()
        {
            var server = await LogIn();
            var descriptor = new SmsProvidersDescriptor();
            var list = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var rows = list.Objects.Cast<SmsProviderReport>().ToList();

            // The first row takes its name from the provider type dictionary and its statistics
            // from total 12 and failed 2; the untyped second row is captioned as disabled and has
            // empty statistics.
            Assert.Equal(new[] { "Twilio", "SMS notifications disabled" }, rows.Select(row => row.Name));
            Assert.Equal("12 total | 2 failed", rows[0].Statistics);
            Assert.Equal(new[] { "web", "mobile" }, rows[0].Faces);
            Assert.Equal(new[] { false, true }, rows.Select(row => row.NotificationDisabled));
            Assert.Equal(string.Empty, rows[1].Statistics);
        }

        [Fact]
        public async Task EditedFaceIsSavedAndTheServerKeepsTheStatistics()
        {
            var server = await LogIn();
            var viewModel = await Open(server);
            var saved = new TaskCompletionSource<bool>();
            viewModel.Saved += saved.SetResult;

            Assert.Equal(new[] { "web", "mobile" }, viewModel.Faces.Select(face => face.Face));
            // The mobile face has no config in the seed, so it shows no properties; its lines come
            // from the seeded day (source Login, count 10, 2 failures) and the one error's masked
            // phone and text.
            Assert.Empty(viewModel.Faces[1].Properties);
            Assert.EndsWith(": Login 10 | 2 failed", viewModel.Faces[1].Statistics[0]);
            Assert.EndsWith("+33****12: Timeout", viewModel.Faces[1].Statistics[1]);

            // Only sender changes; after the save, key must still read k1 and the stored
            // statistics must still show 2 failures.
            viewModel.Faces[0].Properties.Single(property => property.Name == "sender").Value = "Club";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // A new repository reads the server's copy, not the view model's.
            var stored = (await new SmsProviderRepository(server).Get(new BLBaseGUID("p1"))).Value;
            Assert.Equal("Club", stored.GetConfig("web").Properties["sender"]);
            Assert.Equal("k1", stored.GetConfig("web").Properties["key"]);
            Assert.Equal(2, stored.FaceStatistics.Single().DayStatistics.Single().Failures);
        }

        [Fact]
        public async Task FaceOnlyInStatisticsCountsAsChangedAndUnchangedFaceDoesNot()
        {
            var viewModel = await Open(await LogIn());

            // The web face matches its stored config, so it starts unchanged; the mobile face
            // exists only in statistics and has no stored config, so it counts as changed from the
            // start.
            Assert.False(viewModel.Faces[0].IsChanged);
            Assert.True(viewModel.Faces[1].IsChanged);

            // Any edit to an unchanged face, such as disabling it, marks it changed.
            viewModel.Faces[0].Enabled = false;

            Assert.True(viewModel.Faces[0].IsChanged);
        }
    }
}
