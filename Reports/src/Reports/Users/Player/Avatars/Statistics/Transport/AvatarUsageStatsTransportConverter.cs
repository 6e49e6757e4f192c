/*
 * Turns a transport avatar usage record into an AvatarUsageStats entity. It maps the avatar id,
 * resolves the avatar kind through the session's avatar type ids, gathers the three set counts,
 * and fetches the image through the file storage converter before building the entity.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.Transport
{
    using System;
    using System.Threading.Tasks;
    using BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;
    using Reports.Common.FileStorage;
    using TransportLayer;
    using File = Reports.Common.FileStorage.Transport.FileStorageItemTransportConverter;

    public static class AvatarUsageStatsTransportConverter
    {
        public static async Task<AvatarUsageStats> CreateAsync(
            this TAvatarUsageStats transport,
            IServer server)
        {
            var id = transport.avatarId.GetBaseGUID();
            // A new SessionContext is made on every call to read the server constants that hold
            // the avatar type ids.
            var constants = new SessionContext(server).Constants;
            var typeConverter = new AvatarTypeEnumConverter(constants.AvatarTypeIds);
            var type = typeConverter.CreateEnum(transport.avatarType);
            var setByAdministrator = transport.setByAdministrator;
            var setBySystem = transport.setBySystem;
            var setByPlayer = transport.setByPlayer;
            // The counts must follow the constructor order player, system, administrator, not the
            // order they were read in.
            var sourceCounts = new AvatarSourceCounts(
                setByPlayer,
                setBySystem,
                setByAdministrator);
            // The image is a file storage reference that must be resolved against the server. Only
            // its bytes are kept in the entity.
            FileStorageItem file = await File.CreateAsync(transport.image, server);
            return new AvatarUsageStats(
                id,
                type,
                transport.pack,
                file.Bytes,
                sourceCounts);
        }
    }
}
