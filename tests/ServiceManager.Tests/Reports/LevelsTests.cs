using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Transport;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using DevExpress.XtraTab;
using Xunit;

namespace ServiceManager.Tests
{
    public class LevelsTests
    {
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Levels (Server Explorer)" ] } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "Options", "name": "DefaultLanguageCode", "id": { "id": "de" } } ],
                    "TCompPointsLevel": [
                      { "guid": { "id": "l1" }, "default": true, "priority": 0,
                        "name": [ { "language": { "code": "en" }, "value": "Bronze" }, { "language": { "code": "de" }, "value": "Bronze DE" } ],
                        "expirations": { "type": { "id": "never" } } },
                      { "guid": { "id": "l2" }, "priority": 1,
                        "name": [ { "language": { "code": "en" }, "value": "Gold" } ],
                        "description": [ { "language": { "code": "en" }, "value": "Shiny" }, { "language": { "code": "fr" }, "value": "Brillant" } ],
                        "requirements": { "obtainCompPoints": { "amount": 500 }, "maintainCompPoints": { "amount": 100 }, "period": { "id": "month" } },
                        "benefits": { "compPointsMultiplier": 1.5 } } ]
                  }
                }
                """);

            return path;
        }

        private static async Task<ServerConnect> LogIn()
        {
            var server = new ServerConnect("lv-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(SeedPath));

            Assert.True(await server.Login("admin", "secret"));

            return server;
        }

        private static async Task<CompPointsLevel[]> LoadLevels(ServerConnect server)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.LIST_COMP_POINTS_LEVELS, server, typeof(PlayerLevelsTransportConverter));

            Assert.True(result.IsLoaded);

            return await Task.WhenAll(result.Objects.Cast<PlayerLevelsTransportConverter>().Select(converter => converter.CreateAsync()));
        }

        [Fact]
        public async Task LevelsReportNamesEachLevelInTheDefaultLanguage()
        {
            var server = await LogIn();
            var descriptor = new CompPointsLevelsDescriptor();
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var rows = result.Objects.Cast<BLCompPointsLevelsReport>().ToList();

            Assert.Equal(new[] { ("Bronze DE", true), ("Gold", false) }, rows.Select(row => (row.Name, row.Default)));
        }

        [Fact]
        public async Task SavedLevelsKeepTheirRulesAndDropBlankTexts()
        {
            var server = await LogIn();
            var levels = await LoadLevels(server);
            var gold = levels[1];

            Assert.Equal(new[] { ("en", "Gold", "Shiny"), ("fr", null, "Brillant") },
                gold.CompPointsLevelNames.Select(name => ((string)name.LanguageCode, name.Name, name.Description)));
            Assert.Null(levels[0].Benefits.CreateTransport().compPointsMultiplier);

            gold.SetLevelNames(new[]
            {
                new CompPointsLevelName(new LanguageCode("en"), "Gold") { Description = " " },
                new CompPointsLevelName(new LanguageCode("de"), "Gold DE") { Description = "Glänzend" }
            });

            var saved = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.UPDATE_COMP_POINTS_LEVELS_AND_RECALCULATE_PLAYERS, server,
                new object[] { PlayerLevelsTransportConverter.ConverToTransport(levels) }, typeof(BLCompPointsLevelsReport));

            Assert.True(saved.IsLoaded);
            Assert.Equal(new[] { "Bronze DE", "Gold DE" }, saved.Objects.Cast<BLCompPointsLevelsReport>().Select(row => row.Name));

            var reloaded = (await LoadLevels(server))[1];
            var transport = reloaded.CreateTransport();

            Assert.Equal(new[] { ("en", "Gold", null), ("de", "Gold DE", "Glänzend") },
                reloaded.CompPointsLevelNames.Select(name => ((string)name.LanguageCode, name.Name, name.Description)));
            Assert.Equal((500m, 100m, "month", 1.5), (transport.requirements.obtainCompPoints.amount, transport.requirements.maintainCompPoints.amount,
                transport.requirements.period.id, transport.benefits.compPointsMultiplier));
            Assert.Null(transport.expirations);
            Assert.Null(transport.icon);
        }

        [Fact]
        public void NameIsValidWhenAnyLanguageTabHasIt()
        {
            using (var tabs = new XtraTabControl())
            {
                var rule = new NameValidationRule(tabs);
                var english = new CompPointsLevelLocalizedNameControl();
                var german = new CompPointsLevelLocalizedNameControl { Description = "Nur Text" };

                tabs.TabPages.Add(new ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>(new LanguageCode("en"), english));
                tabs.TabPages.Add(new ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>(new LanguageCode("de"), german));

                Assert.False(rule.Validate(null, null));

                german.LevelName = "Gold";

                Assert.True(rule.Validate(null, null));
            }
        }
    }
}
