using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Common.UploadFilter;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.Notes;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.HandsHistory;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View.Details.Suspicions;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class SuspiciousHandsTests
    {
        [Fact]
        public void PlayerNotesLinkOpensTheGamersPlayerAndDescribesBothNotesEncodedWithTheirColourMarks()
        {
            var gamer = new BLGamer(new TGamer { guid = new TGuid { id = "u1" }, login = "bob", nickname = "Shark" }, null);
            var notes = new PlayerNotes(new BLPlayerNotes(new TPlayerNotes { mark = "red", text = "bluffs <often>" }), new BLPlayerNotes(new TPlayerNotes { text = "tight" }), "b&b");
            var link = new PlayerNotesGamerExplorerLink(gamer, gamer.Nickname, notes);
            IReportPropertyDescriptor descriptor = new PlayerNotesGamerExplorerLinkPropertyDescriptor();

            Assert.Equal((ExplorerType.PLAYER_EXPLORER_ID, "u1", "Shark"), (link.Explorer, link.Guid.Value, link.ToString()));
            // Both "&" and the angle brackets are HTML-escaped. The red mark becomes a coloured
            // square before the text. The second note has no mark, which leaves two spaces after
            // the colon.
            Assert.Equal("Player note on b&amp;b: <color=red>\u25A0</color> bluffs &lt;often&gt;" + Environment.NewLine + "b&amp;b note on player:  tight", descriptor.FormatDescription(link, null));
            Assert.NotNull(descriptor.GetIcon(link));
            // An icon still shows when only the opponent's note exists. The next line shows that
            // without either note there is no icon.
            Assert.NotNull(descriptor.GetIcon(new PlayerNotesGamerExplorerLink(gamer, "Shark", new PlayerNotes(null, notes.OpponentNote, "b&b"))));
            Assert.Null(descriptor.GetIcon(new PlayerNotesGamerExplorerLink(gamer, "Shark", new PlayerNotes(null, null, "b&b"))));
        }

        [Fact]
        public async Task FilteredHandsOfPokerGamesAreFormattedAndHaveTheirHistory()
        {
            var seed = Path.GetTempFileName();

            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSuspiciousPokerHand": [
                      { "guid": { "id": "h1" }, "face": "web", "heroNickname": "Shark", "heroGamer": { "guid": { "id": "u1" }, "login": "bob" }, "gameSession": { "id": "s1" },
                        "pocketCards": "AhKs", "equity": 95, "hero": { "newPlayer": true, "realEquity": 0.9 }, "opponent": {} },
                      { "guid": { "id": "h2" }, "face": "mobile", "heroNickname": "Fish", "heroGamer": { "guid": { "id": "u2" }, "login": "bill" }, "hero": {}, "opponent": {} },
                      { "guid": { "id": "h3" }, "face": "web", "heroNickname": "Cod", "heroGamer": { "guid": { "id": "u3" }, "login": "eve" }, "hero": {}, "opponent": {} } ],
                    "TDetailedHandHistory": [ { "guid": { "id": "s1" }, "text": "Seat 1: Shark" } ]
                  }
                }
                """);
            var server = new ServerConnect("hands-" + Guid.NewGuid(), "local", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            var descriptor = new PokerGamesFolder().ReportTree.OfType<SuspiciousPokerHandsDescriptor>().Single();
            // The filter's constructor is not public, so it is built by reflection with the server
            // as its only argument.
            var filter = (SuspiciousPokerHandReportFilter)Activator.CreateInstance(descriptor.FilterReportType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { server }, null);

            // Of the three seeded hands, h2 is dropped here because its face is mobile. h3's
            // login, eve, fails the "B*" pattern on the next line, so only h1 is expected to
            // remain.
            filter.Faces = new FaceFilter { "web" };
            filter.PlayerLogin = new UploadFilterData<string>(QueryFilterTypeKey.HistoryGamerLogin, server) { Value = "B*" };

            // The call goes through the descriptor's own loading method and target type, just as
            // the report would load it, and each object is cast to the report row type.
            var hands = (await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[] { filter }, descriptor.TargetObjectType)).Objects.Cast<SuspiciousPokerHandReport>().ToList();
            var hand = Assert.Single(hands);
            var properties = new SuspiciousPokerHandReportPropertiesDescriptor();

            // The properties descriptor is configured before any property descriptor is looked up
            // from it.
            properties.Configure();
            Assert.Equal((ExplorerType.PLAYER_EXPLORER_ID, "u1"), (hand.HeroNicknameLink.Explorer, hand.HeroNicknameLink.Guid.Value));
            // h1's hero has newPlayer set in the seed, and that is what adds the coloured " New"
            // suffix after the nickname.
            Assert.Equal("Shark<color=#EEC472> New</color>", properties.GetPropertyDescriptor(nameof(hand.HeroNicknameLink)).FormatValue(hand.HeroNicknameLink, hand));
            // "AhKs" is formatted as rank plus suit symbol: the heart is wrapped in red, while the
            // spade stays uncoloured.
            Assert.Equal("A<color=red>\u2665</color>K\u2660", properties.GetPropertyDescriptor(nameof(hand.PocketCards)).FormatValue(hand.PocketCards, hand));
            // h1 is seeded with equity 95, which is expected to be shown in red.
            Assert.Equal(Color.Red, properties.GetPropertyDescriptor(nameof(hand.Equity)).GetColor(hand.Equity, hand));

            // The hand's game session id is s1, which matches the guid of the seeded detailed
            // history, so that history's text comes back.
            Assert.Equal("Seat 1: Shark", await DetailedHandHistoryService.GetPlayerHandHistory(hand.GameSessionId, server));
        }

        [Fact]
        public async Task SuspicionsAreTheHerosInTheServersOrderAndANewHeroAddsItsEntry()
        {
            var seed = Path.GetTempFileName();

            // The seed only maps the hand attribute ids to their constant names. The hand itself
            // is built in code below.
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
            // The report's constructor is not public, so reflection wraps the transport object
            // with the server without loading anything through a service.
            var hand = (SuspiciousPokerHandReport)Activator.CreateInstance(typeof(SuspiciousPokerHandReport), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { transport, server }, null);
            var list = new PlayerSuspicionsListViewModel(CultureInfo.InvariantCulture);

            list.SetData(hand);
            // SetData is called a second time to check that the list is rebuilt rather than
            // appended to: three models are still expected, not six.
            list.SetData(hand);

            Assert.Equal(new[] { typeof(FoldWithStrongHandSuspicionViewModel), typeof(FoldWithBigEquitySuspicionViewModel), typeof(AllInCashoutWithHighEquityViewModel) }, list.PlayerSuspicionViewModels.Select(model => model.GetType()));
            Assert.All(list.PlayerSuspicionViewModels, model => Assert.Equal("Hero", model.Nickname));
            // The hero's realEquity of 0.9, a double in the transport object, comes back as the
            // decimal 0.9m, and the single combination keeps its name.
            Assert.Equal(("Flush", 0.9m), (hand.HeroInfo.CardsCombinations.Combinations.Single().CombinationName, hand.HeroInfo.RealEquity));
            // The hero is a new player and the opponent is not, yet IsWinnerNewPlayer is expected
            // to be false.
            Assert.False(list.NewPlayerSuspicionViewModel.IsWinnerNewPlayer);
        }
    }
}
