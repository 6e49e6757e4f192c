/*
 * Converts remote game settings from transport form into RemoteGameSettings, or into
 * ExternalRemoteGameSettings for the External game type, and converts both back into set requests.
 * The numeric remote game type is mapped to the enum through the server's constants, and the
 * currency comes from the wallet through SessionDataCache. Create wraps a remote system's external
 * game list in BLRemoteSystemGames using the server's game meta types.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport
{
    public static class RemoteGameSettingsExtensions
    {
        public static async Task<RemoteGameSettings> CreateAsync(this TRemoteGameSettings settings, IServer server)
        {
            var gamesConstant = SessionDataCache.Instance[server].Constants.RemoteGameTypeIds;
            var gameType = new RemoteGameTypeEnumConverter(gamesConstant).CreateEnum(settings.remoteGameType);
            var walletId = settings.walletType.GetBaseGUID();
            var sessionDataCache = SessionDataCache.Instance[server];
            var currency = sessionDataCache.GetWalletCurrencyCode(walletId);
            var id = settings.guid.GetBaseGUID();
            var linkId = settings.remoteSystemId.GetBaseGUID();

            var image = (await settings.image.CreateAsync(server)).Bytes;

            RemoteGameSettings remoteGameSettings;
            // External games carry an external game id but no currency. Every other type gets the
            // wallet currency instead of an external id.
            if (gameType == RemoteGameType.External)
            {
                remoteGameSettings = new ExternalRemoteGameSettings(id, settings.name, linkId, settings.externalGameId, image, settings.enabled) { RemoteGameType = gameType };
            }
            else
            {
                remoteGameSettings = new RemoteGameSettings(id, image, gameType, linkId, settings.name, currency, settings.enabled);

            }

            return remoteGameSettings;
        }

        public static IReadOnlyList<BLRemoteSystemGames> Create(this TExternalRemoteSystemGames transport, IServer server)
        {
            var remoteGames = SessionDataCache.Instance[server].Constants.GameMetaTypes;
            // Returns null, not an empty list, when externalGames is null.
            return transport.externalGames?.Select(remoteSystem => new BLRemoteSystemGames(remoteSystem, remoteGames)).ToList();
        }

        /// <summary>
        /// The overload is chosen by the static type. A RemoteGameSettings variable that holds an
        /// ExternalRemoteGameSettings reaches this method and sends only guid, image and active.
        /// </summary>
        public static TSetRemoteGame ConvertToTransport(this RemoteGameSettings settings)
        {
            var transport = new TSetRemoteGame
            {
                guid = TLConverter.PrepareGuid(settings.Id),
                image = settings.Image,
                active = settings.Enable
            };

            return transport;
        }

        public static TSetExternalRemoteGame ConvertToTransport(this ExternalRemoteGameSettings settings)
        {
            var transport = new TSetExternalRemoteGame
            {
                guid = TLConverter.PrepareGuid(settings.Id),
                image = settings.Image,
                name = settings.GameName,
                remoteSystemId = TLConverter.PrepareGuid(settings.RemoteSystemId),
                externalGameId = settings.ExternalGameId,
                active = settings.Enable
            };

            return transport;
        }
    }
}
