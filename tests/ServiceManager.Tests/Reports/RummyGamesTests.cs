/*
 * Checks how RummyGamesFinder picks rummy games for a wallet from the club games that
 * BaseGamesService loads for the Rummy meta type. The seed holds one poker game, two rummy games
 * and two wallet types with different attribute values, and filtering by WalletAttributes.General
 * keeps only w1.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Common;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;

namespace ServiceManager.Tests
{
    public class RummyGamesTests
    {
        [Fact]
        public async Task DefaultRummyGameIsTheFirstRummyGameOfAGeneralWalletAndNoneOfAPointsWallet()
        {
            var seed = Path.GetTempFileName();

            // g1 is poker only and drops out; g2 lists both wallets and g3 only w1, which gives
            // Gin rummy then Rummy 500 for w1 in list order.
            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "GameMetaTypes", "name": "Rummy", "id": { "id": "mru" } }, { "group": "GameMetaTypes", "name": "Poker", "id": { "id": "mpo" } } ],
                    "TDictionary": [
                      { "name": "DYID_WALLET_TYPES", "items": [ { "id": { "id": "w1" }, "value": "US dollar" }, { "id": { "id": "w2" }, "value": "Comp points" } ] },
                      { "name": "DYID_WALLET_ATTRIBUTES", "items": [ { "id": { "id": "w1" }, "value": "1" }, { "id": { "id": "w2" }, "value": "64" } ] } ],
                    "TClubGame": [
                      { "guid": { "id": "g1" }, "caption": "Hold'em", "metaTypes": [ { "id": "mpo" } ], "wallets": [ { "id": "w1" } ] },
                      { "guid": { "id": "g2" }, "caption": "Gin rummy", "metaTypes": [ { "id": "mru" } ], "wallets": [ { "id": "w1" }, { "id": "w2" } ] },
                      { "guid": { "id": "g3" }, "caption": "Rummy 500", "metaTypes": [ { "id": "mru" } ], "wallets": [ { "id": "w1" } ] } ]
                  }
                }
                """);
            var server = new ServerConnect("rummy-" + Guid.NewGuid(), "local", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            // The finder only considers General wallets; the attribute value seeded for w2 does
            // not count as General, so w2 gets no default game even though g2 lists it.
            var finder = new RummyGamesFinder(new BaseGamesService(server, GameMetaType.Rummy), WalletAttributes.General, server);

            Assert.Equal(new[] { "Gin rummy", "Rummy 500" }, finder.GetGames(new BLBaseGUID("w1")).Select(game => game.Caption));
            // The default for w1 is the first rummy game in list order.
            Assert.Equal("Gin rummy", finder.GetDefaultGame(new BLBaseGUID("w1")).Caption);
            Assert.Null(finder.GetDefaultGame(new BLBaseGUID("w2")));
        }
    }
}
