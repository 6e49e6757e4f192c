using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ServiceManager.Tests
{
    public class GameClientAppearanceTests
    {
        private static readonly string SeedPath = WriteSeed();

        /// <summary>
        /// Builds a stored face in transport form. My-games formats are red for desktop and blue
        /// for mobile. hot has a desktop and a mobile entry, new a desktop one only, and turbo a
        /// mobile one only. The filter appearance has turbo on desktop, levels visibility is lv1,
        /// and only the tile images flag varies.
        /// </summary>
        private static TGameClientAppearance Face(string face, bool enabled)
        {
            TTagAppearanceWithIcon Tag(string tag, string client, string color) => new TTagAppearanceWithIcon { tag = tag, clientType = new TGuid { id = client }, color = color };

            return new TGameClientAppearance
            {
                face = face,
                myGamesHighlighting = new TGameClientMyGamesHighlighting { formats = new[] { new TGameClientTextFormat { clientType = new TGuid { id = "d" }, color = "red" }, new TGameClientTextFormat { clientType = new TGuid { id = "m" }, color = "blue" } } },
                gamesInListHighlighting = new TGameClientGamesInListHighlighting
                {
                    customTags = new[] { Tag("hot", "d", "red"), Tag("new", "d", "green"), Tag("hot", "m", "pink") },
                    tableAttributes = new[] { Tag("turbo", "m", "gray") }
                },
                tournamentStatusColoring = new TGameClientTournamentStatusColoring(),
                gamesFilterAppearance = new TGameClientGamesFilterAppearance { tableAttributes = new[] { Tag("turbo", "d", "gray") } },
                otherAppearanceSettings = new TGameClientOtherAppearance { levelsVisibilty = new TGuid { id = "lv1" } },
                tileImageHighlighting = new TGameClientTileImagesHighlighting { enabled = enabled }
            };
        }

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();
            // Parsed as a JObject so the faces can be added from typed objects before the file is
            // written.
            var seed = JObject.Parse("""
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "GameClientAppearanceTypes", "name": "DesktopClient", "id": { "id": "d" } },
                      { "group": "GameClientAppearanceTypes", "name": "MobileClient", "id": { "id": "m" } },
                      { "group": "LevelsVisibility", "name": "PlayersChoice", "id": { "id": "lv0" } } ]
                  }
                }
                """);

            // The default and Brand have the tile images section off, and Other has it on.
            seed["objects"]["TGameClientAppearance"] = JArray.FromObject(new[] { Face(null, false), Face("Brand", false), Face("Other", true) });
            File.WriteAllText(path, seed.ToString());

            return path;
        }

        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath);
        }

        /// <summary>
        /// Loads the rows with the descriptor's own method id and target type, as the report would.
        /// </summary>
        private static async Task<List<BLGameClientAppearanceReport>> LoadReport(IServer server)
        {
            var descriptor = new GameClientAppearanceDescriptor();
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);

            Assert.True(result.IsLoaded);

            return result.Objects.Cast<BLGameClientAppearanceReport>().ToList();
        }

        /// <summary>
        /// Each transport converter is turned into a model with CreateAsync. Task.WhenAll keeps the
        /// server's order.
        /// </summary>
        private static async Task<BLGameClientAppearance[]> LoadSettings(IServer server)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENTS_APPEARANCE_SETTINGS, server, typeof(GameClientAppearanceTransportConverter));

            return await Task.WhenAll(result.Objects.Cast<GameClientAppearanceTransportConverter>().Select(converter => converter.CreateAsync()));
        }

        [Fact]
        public async Task ReportShowsDefaultAndFacesWithSectionsOnAsCustom()
        {
            var rows = await LoadReport(await LogIn());

            // The default face is listed as "Default". Brand, with every section off, shows the
            // Default appearance and is marked disabled. Other, with tile images on, shows as
            // Custom.
            Assert.Equal(new[] { ("Default", "Default", false), ("Brand", "Default", true), ("Other", "Custom", false) }, rows.Select(row => (row.Face, row.Appearance, row.Disabled)));
        }

        [Fact]
        public async Task TagsPairDesktopAndMobileAndSurviveASave()
        {
            var server = await LogIn();
            var settings = await LoadSettings(server);
            var brand = settings.Single(face => face.Face == "Brand");
            var rows = brand.GamesInListHighlighting.Tags;

            // Per-client entries are merged into one row per tag and type, with null for the
            // missing client: hot is red and pink, new is desktop only, turbo is mobile only.
            Assert.Equal(new[] { ("hot", TagType.CustomTag, "red", "pink"), ("new", TagType.CustomTag, "green", null), ("turbo", TagType.TableAttribute, null, "gray") }, rows.Select(row => (row.Tag, row.Type, row.DesktopColor, row.MobileColor)));
            Assert.Equal(("red", "blue"), (brand.MyGamesHighlighting.DesktopFormat.Color, brand.MyGamesHighlighting.MobileFormat.Color));
            // lv1 is kept even though only lv0 is seeded as a LevelsVisibility constant.
            Assert.Equal("lv1", brand.OtherAppearance.LevelsVisibility.Value);

            // Turning on this section is what later makes the report show Brand as Custom.
            brand.MyGamesHighlighting.Enabled = true;
            // The default face is passed on its own and the named faces as a list.
            var args = new BLSetGameClientAppearanceSetttingsArgs(settings.Single(face => face.Face == null), settings.Where(face => face.Face != null).ToList());

            Assert.True((await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_GAME_CLIENTS_APPEARANCE_SETTINGS, server, new object[] { args.CreateTransport(server) }, typeof(BLGameClientAppearanceReport))).IsLoaded);

            var saved = (await LoadSettings(server)).Single(face => face.Face == "Brand");

            // The tag rows are expected to come back identical after being split for saving and
            // paired again on load.
            Assert.Equal(rows.Select(row => (row.Tag, row.Type, row.DesktopColor, row.MobileColor)), saved.GamesInListHighlighting.Tags.Select(row => (row.Tag, row.Type, row.DesktopColor, row.MobileColor)));
            Assert.Equal(new[] { ("turbo", TagType.TableAttribute) }, saved.GamesFilterAppearance.Tags.Select(tag => (tag.Tag, tag.Type)));
            Assert.Contains((await LoadReport(server)), row => row.Face == "Brand" && row.Appearance == "Custom");
        }

        /// <summary>
        /// Counts Save calls so the test can see each copy persist once.
        /// </summary>
        private class ListControl : IAppearanceControl
        {
            public int Saves { get; private set; }

            public void Save() => Saves++;
        }

        [Fact]
        public void FilterCopiesTheListHighlightingTagsOrTheDefaultOnesWhenItIsOff()
        {
            // A table-attribute row with icon data set.
            ClientsTagAppearanceRow Row(string tag) => new ClientsTagAppearanceRow(TagType.TableAttribute) { Tag = tag, DesktopIconData = new byte[] { 1 } };
            var control = new ListControl();
            var presenter = new GamesFilterAppearanceTagsPresenter(null, control, new Dictionary<TagType, IReadOnlyList<string>>());
            var own = new BLGameClientGamesInListHighlighting(true, new List<ClientsTagAppearanceRow> { Row("turbo") });
            var defaults = new BLGameClientGamesInListHighlighting(true, new List<ClientsTagAppearanceRow> { Row("deep"), Row("fast") });

            // With the face's own list highlighting enabled, its tags (turbo) are copied.
            presenter.CopyFromGamesInListHighlighting(own, defaults);

            Assert.Equal(new[] { ("turbo", TagType.TableAttribute) }, presenter.Tags.Select(tag => (tag.Tag, tag.Type)));

            // Once the own section is off, the default face's tags are copied instead.
            own.Enabled = false;
            presenter.CopyFromGamesInListHighlighting(own, defaults);

            Assert.Equal(new[] { "deep", "fast" }, presenter.Tags.Select(tag => tag.Tag));
            // Each of the two copies calls Save on the control once.
            Assert.Equal(2, control.Saves);
        }
    }
}
