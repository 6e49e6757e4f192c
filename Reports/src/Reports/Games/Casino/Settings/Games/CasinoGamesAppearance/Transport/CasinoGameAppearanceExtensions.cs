/*
 * Converts casino game appearance settings between transport objects and report models in both
 * directions. Incoming list configs flow from config to tabs to games, and each level awaits its
 * children's conversions with Task.WhenAll, so games and their images load at the same time.
 * Outgoing conversions rebuild the transport arrays from the models. Every game-type conversion
 * builds a CasinoGameClientAppearanceTypeEnumConverter from the constants in the session cached
 * for that server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.Transport {
    internal static class CasinoGameAppearanceExtensions {
        public static async Task<CasinoGameAppearanceListConfig> CreateAsync(this TGamesClientAppearanceGamesListConfig gamesAppearanceConfig, IServer server) {
            // Task.WhenAll returns results in the order of the tabs, so tab order is kept even
            // though the tabs convert concurrently.
            var casinoTabs = await Task.WhenAll(
                gamesAppearanceConfig.tabs.Select(tab => tab.CreateAsync(server)));
            // Banners are converted only after every tab has finished.
            var casinoBanners = await gamesAppearanceConfig.banners.CreateAsync(server);
            return new CasinoGameAppearanceListConfig(casinoTabs, casinoBanners);
        }

        private static async Task<GameClientAppearancesGamesList> CreateAsync(this TGameClientAppearancesGamesList tabSettings, IServer server) {
            var id = tabSettings.guid.GetBaseGUID();
            // Games of one tab convert concurrently, and the resulting array keeps their source
            // order.
            var games = await Task.WhenAll(
                tabSettings.games.Select(game => game.CreateAsync(server)));
            var names = tabSettings.names.GetLocalizedStrings();
            return new GameClientAppearancesGamesList(id, games, names);
        }

        public static async Task<GameClientAppearanceSettings> CreateAsync(this TGameClientAppearanceGame gameClientAppearance, IServer server) {
            var session = SessionDataCache.Instance[server];
            // Stays empty when the game has no category, e.g. a null category gives Category = "".
            var categoryName = string.Empty;

            if (gameClientAppearance.category != null) {
                var gameCategories = session.GamesConfig.GameFilterCategories;
                var categoryId = gameClientAppearance.category.GetBaseGUID();
                // The category id is looked up in the session's filter categories so the model
                // stores the category's name rather than its id.
                categoryName = gameCategories[categoryId].Name;
            }

            // The transport type id is mapped to the enum through the session's
            // GameClientAppearanceGameTypeId constant.
            var gameAppearanceType = new CasinoGameClientAppearanceTypeEnumConverter(session.Constants.GameClientAppearanceGameTypeId).CreateEnum(gameClientAppearance.type);
            var referenceId = gameClientAppearance.referenceId.GetBaseGUID();
            var image = await gameClientAppearance.image.CreateAsync(server);
            // Only the bytes of the converted image are kept in the settings.
            return new GameClientAppearanceSettings(gameClientAppearance.id, gameAppearanceType, referenceId, gameClientAppearance.name, image.Bytes) {
                Category = categoryName,
                RemoteSystemName = gameClientAppearance.remoteSystemName,
                Enabled = gameClientAppearance.enabled,
            };
        }

        public static IReadOnlyList<ImageData> CreateList(this IEnumerable<TFileStorageItem> images, IServer server) {
            // ToList runs the conversion once, so enumerating the result again does not convert
            // the images again.
            return images.Select(item => item.ToImageData(server)).ToList();
        }

        public static IReadOnlyList<GroupedGameClientAppearance> Create(this TGameClientAppearanceSelectGames transport, IServer server) {
            return transport.groups.Select(group => group.Create(server)).ToList();
        }

        private static GroupedGameClientAppearance Create(this TGameClientAppearanceSelectGame group, IServer server) {
            var games = group.games
                .Select(game => game.Create(server)).OrderBy(game => game.Caption).ToList();
            return new GroupedGameClientAppearance(group.groupName, games);
        }

        private static GameClientAppearanceGameId Create(this TGameClientAppearanceGameId gameParams, IServer server) {
            // The session constant drives the mapping from the transport type id to the enum.
            var caseId = SessionDataCache.Instance[server].Constants.GameClientAppearanceGameTypeId;
            var type = new CasinoGameClientAppearanceTypeEnumConverter(caseId).CreateEnum(gameParams.type);
            return new GameClientAppearanceGameId(gameParams.id, gameParams.caption, type, gameParams.face);
        }

        public static TGetGameClientAppearanceGame ConvertToTransport(this IReadOnlyList<GameClientAppearanceGameId> selectedGames, IServer server) {
            return new TGetGameClientAppearanceGame {
                ids = selectedGames.Select(game => game.ConvertToTransport(server)).ToArray()
            };
        }

        private static TGameClientAppearanceGameId ConvertToTransport(this GameClientAppearanceGameId game, IServer server) {
            var caseId = SessionDataCache.Instance[server].Constants.GameClientAppearanceGameTypeId;
            // This reverses the CreateEnum step: the enum goes back to an id, and PrepareGuid puts
            // it into transport form.
            var id = new CasinoGameClientAppearanceTypeEnumConverter(caseId).CreateId(game.Type);
            return new TGameClientAppearanceGameId {
                id = game.Id,
                caption = game.Caption,
                type = id.PrepareGuid(),
                face = game.Face
            };
        }

        /// <summary>
        /// The face comes from the caller, not from the config.
        /// </summary>
        public static TSetGameClientAppearanceGamesListConfig ConvertToTransport(this CasinoGameAppearanceListConfig gameAppearanceListConfig, string face, IServer server) {
            return new TSetGameClientAppearanceGamesListConfig {
                face = face,
                banners = gameAppearanceListConfig.TableBanners.ConvertToTransport(server),
                tabs = gameAppearanceListConfig.CasinoTabs.Select(tab => tab.ConvertToTransport(server)).ToArray(),
            };
        }

        private static TSetGameClientAppearanceGamesList ConvertToTransport(this GameClientAppearancesGamesList tabSettings, IServer server) {
            return new TSetGameClientAppearanceGamesList {
                guid = tabSettings.Id.PrepareGuid(),
                games = tabSettings.Games.Select(game => game.ConvertToTransport(server)).ToArray(),
                names = tabSettings.Names.PrepareLocalizedStrings(),
            };
        }

        /// <summary>
        /// Only the id and type of each game in a tab are sent; the caption and face fields are
        /// left unset.
        /// </summary>
        private static TGameClientAppearanceGameId ConvertToTransport(this GameClientAppearanceSettings gameClientAppearance, IServer server) {
            var caseId = SessionDataCache.Instance[server].Constants.GameClientAppearanceGameTypeId;
            var typeId = new CasinoGameClientAppearanceTypeEnumConverter(caseId).CreateId(gameClientAppearance.Type);
            return new TGameClientAppearanceGameId {
                id = gameClientAppearance.Id,
                type =  typeId.PrepareGuid(),
            };
        }
    }
}
