using System;
using System.IO;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class CasinoGamesTests
    {
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "GameClientAppearanceGameTypeId", "name": "Casino", "id": { "id": "a0" } },
                      { "group": "GameClientAppearanceGameTypeId", "name": "Remote", "id": { "id": "a1" } },
                      { "group": "GameClientAppearanceGameTypeId", "name": "External", "id": { "id": "a2" } },
                      { "group": "GameClientAppearanceGamesListTypeId", "name": "LobbyTab", "id": { "id": "l0" } },
                      { "group": "GameClientAppearanceGamesListTypeId", "name": "TableBanners", "id": { "id": "l1" } },
                      { "group": "RemoteGameTypeIds", "name": "Bingo", "id": { "id": "r0" } },
                      { "group": "RemoteGameTypeIds", "name": "Casino", "id": { "id": "r1" } },
                      { "group": "RemoteGameTypeIds", "name": "Club", "id": { "id": "r2" } },
                      { "group": "RemoteGameTypeIds", "name": "External", "id": { "id": "r3" } } ]
                  }
                }
                """);

            return path;
        }

        private static async Task<ServerConnect> LogIn()
        {
            var server = new ServerConnect("casino-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(SeedPath));

            Assert.True(await server.Login("admin", "secret"));

            return server;
        }

        [Fact]
        public async Task GameTypesFollowTheServersConstantsBothWays()
        {
            var constants = SessionDataCache.Instance[await LogIn()].Constants;
            var appearance = new CasinoGameClientAppearanceTypeEnumConverter(constants.GameClientAppearanceGameTypeId);
            var remote = new RemoteGameTypeEnumConverter(constants.RemoteGameTypeIds);

            Assert.Equal(CasinoGameClientAppearanceType.Remote, appearance.CreateEnum(new TGuid { id = "a1" }));
            Assert.Equal("a2", appearance.CreateId(CasinoGameClientAppearanceType.External).Value);
            Assert.Equal(RemoteGameType.Club, remote.CreateEnum(new TGuid { id = "r2" }));
            Assert.Equal("r3", remote.CreateId(RemoteGameType.External).Value);
        }

        [Fact]
        public async Task TableBannersWithoutCaptionGetTheirNameButLobbyTabsKeepTheirs()
        {
            var constants = SessionDataCache.Instance[await LogIn()].Constants;
            var types = new GameClientAppearanceGamesListTypeEnumConverter(constants.GameClientAppearanceGamesListTypeId);

            Assert.Equal("Casino banners at poker table", new CasinoTabContent("", types.CreateEnum(new TGuid { id = "l1" })).Caption);
            Assert.Equal("Top", new CasinoTabContent("Top", GameClientAppearanceGamesListType.TableBanners).Caption);
            Assert.Null(new CasinoTabContent(null, types.CreateEnum(new TGuid { id = "l0" })).Caption);
        }
    }
}
