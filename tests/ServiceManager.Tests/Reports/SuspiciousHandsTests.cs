using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class SuspiciousHandsTests
    {
        [Fact]
        public async Task SuspicionsAreTheHerosInTheServersOrderAndANewHeroAddsItsEntry()
        {
            var seed = Path.GetTempFileName();

            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "PlayerHandAttributeTypeIds", "name": "Fe", "id": { "id": "fe" } },
                      { "group": "PlayerHandAttributeTypeIds", "name": "Fsh", "id": { "id": "fsh" } },
                      { "group": "PlayerHandAttributeTypeIds", "name": "Ace", "id": { "id": "ace" } } ]
                  }
                }
                """);

            var server = new ServerConnect("hands-" + Guid.NewGuid(), "http://127.0.0.1:9", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            var transport = new TSuspiciousPokerHand
            {
                heroNickname = "Hero",
                attributes = new[] { new TGuid { id = "fsh" }, new TGuid { id = "fe" }, new TGuid { id = "ace" } },
                equity = 0.75,
                hero = new TSuspiciousPokerHandGamer { newPlayer = true, visibleEquity = 0.4, realEquity = 0.9, combinations = new[] { new TCardsCombination { name = "Flush", cards = "AhKhQh9h2h" } } },
                opponent = new TSuspiciousPokerHandGamer { newPlayer = false }
            };
            var hand = (SuspiciousPokerHandReport)Activator.CreateInstance(typeof(SuspiciousPokerHandReport), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { transport, server }, null);
            var list = new PlayerSuspicionsListViewModel(CultureInfo.InvariantCulture);

            list.SetData(hand);
            list.SetData(hand);

            Assert.Equal(new[] { typeof(FoldWithStrongHandSuspicionViewModel), typeof(FoldWithBigEquitySuspicionViewModel), typeof(AllInCashoutWithHighEquityViewModel) }, list.PlayerSuspicionViewModels.Select(model => model.GetType()));
            Assert.All(list.PlayerSuspicionViewModels, model => Assert.Equal("Hero", model.Nickname));
            Assert.Equal(("Flush", 0.9m), (hand.HeroInfo.CardsCombinations.Combinations.Single().CombinationName, hand.HeroInfo.RealEquity));
            Assert.False(list.NewPlayerSuspicionViewModel.IsWinnerNewPlayer);
        }
    }
}
