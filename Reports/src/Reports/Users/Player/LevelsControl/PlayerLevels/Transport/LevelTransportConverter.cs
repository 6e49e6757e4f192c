/*
 * Converts comp points levels both ways between the server transport shape TCompPointsLevel and
 * the client model CompPointsLevel. Reading is asynchronous because the icon and image file
 * storage items are resolved through the server after the level itself is built; writing is
 * synchronous. PlayerLevelsTransportConverter wraps the same extension methods, either for one
 * transport instance or to convert a whole list to an array.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Transport
{
    internal static class LevelTransportConverter
    {
        public static async Task<CompPointsLevel> CreateAsync(this TCompPointsLevel transport, IServer server)
        {
            var guid = transport.guid.GetBaseGUID();
            bool isDefault = transport.@default;
            bool isManual = transport.manual;
            int priority = transport.priority;

            // Missing requirements and expirations stay null on the model, but missing benefits
            // become an empty BLCompPointsLevelBenefits, so code reading Benefits after this
            // conversion gets an object.
            BLCompPointsLevelRequirements requirements = transport.requirements != null ? new(transport.requirements, server) : null;
            BLCompPointsLevelExpirations expirations = transport.expirations != null ? new(transport.expirations, server) : null;
            BLCompPointsLevelBenefits benefits = transport.benefits != null ? new(transport.benefits, server) : new();

            var result = new CompPointsLevel(guid, isDefault, isManual, priority, requirements, expirations, benefits, CompPointsLevelNameTransportConverter.CreateFromTransport(transport.name, transport.description));
            // Icon and image are awaited one after the other, not in parallel; what comes back for
            // a null icon or image is decided inside FileStorageItemTransportConverter.
            var item = await FileStorageItemTransportConverter.CreateAsync(transport.icon, server);
            result.IconItem = item;

            var image = await FileStorageItemTransportConverter.CreateAsync(transport.image, server);
            result.ImageItem = image;

            return result;
        }

        public static TCompPointsLevel CreateTransport(this CompPointsLevel compPointsLevel)
        {
            var transport = new TCompPointsLevel()
            {
                guid = compPointsLevel.Id.PrepareGuid(),
                @default = compPointsLevel.IsDefault,
                priority = compPointsLevel.Priority,
                manual = compPointsLevel.Manual,
                icon = compPointsLevel.IconItem != null ? FileStorageItemTransportConverter.ConvertToTransport(compPointsLevel.IconItem) : null,
                image = compPointsLevel.ImageItem != null ? FileStorageItemTransportConverter.ConvertToTransport(compPointsLevel.ImageItem) : null
            };

            // Names and descriptions for every language are built together from the localized
            // names collection and then split into the two transport fields.
            var (name, description) = CompPointsLevelNameTransportConverter.CreateTransport(compPointsLevel.CompPointsLevelNames);

            transport.name = name;
            transport.description = description;

            if (compPointsLevel.Requirements != null)
            {
                transport.requirements = compPointsLevel.Requirements.CreateTransport();
            }

            if (compPointsLevel.Expirations != null)
            {
                transport.expirations = compPointsLevel.Expirations.CreateTransport();
            }

            // The null-conditional sends null when Benefits is null, which gives the same result
            // as the explicit checks on requirements and expirations.
            transport.benefits = compPointsLevel.Benefits?.CreateTransport();

            return transport;
        }
    }

    internal class PlayerLevelsTransportConverter
    {
        private readonly TCompPointsLevel transport;
        private readonly IServer server;

        /// <summary>
        /// The constructor is private, so only code inside this class can create an instance.
        /// </summary>
        private PlayerLevelsTransportConverter(TCompPointsLevel transport, IServer server)
        {
            this.transport = transport;
            this.server = server;
        }

        public Task<CompPointsLevel> CreateAsync()
        {
            return transport.CreateAsync(server);
        }

        public static TCompPointsLevel[] ConverToTransport(IReadOnlyList<CompPointsLevel> compPointsLevel)
        {
            return compPointsLevel.Select(level => level.CreateTransport()).ToArray();
        }
    }
}
