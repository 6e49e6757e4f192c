/*
 * Builds a PredefinedAvatarsSettingsPack entity from a TPredefinedAvatarsSettingsPack transport
 * for a given server. The transport and server are captured at construction. CreateAsync converts
 * the guid and status synchronously, then awaits the asynchronous avatar conversion before
 * assembling the entity.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.Transport
{
    public class PredefinedAvatarsSettingsTransportConverter
    {
        private readonly TPredefinedAvatarsSettingsPack transport;
        private readonly IServer server;
        
        public PredefinedAvatarsSettingsTransportConverter(TPredefinedAvatarsSettingsPack transport, IServer server)
        {
            this.transport = transport;
            this.server = server;
        }
        
        public async Task<PredefinedAvatarsSettingsPack> CreateAsync()
        {
            var id = TLConverterBase.GetBaseGUID(transport.guid);
            // Status ids are read from the per-server SessionDataCache entry, so the enum mapping
            // follows the server this converter was created for.
            var converter = new AvatarsPackStatusEnumConverter(SessionDataCache.Instance[server].Constants.AvatarsPackStatusIds);
            var status = converter.CreateEnum(transport.status);
            // Avatar contents are converted asynchronously, and the entity is built only after all
            // of them finish.
            var avatars = await AvatarContentTransportConverter.CreateListAsync(transport.avatars, server);

            return new PredefinedAvatarsSettingsPack(id, transport.name, status, avatars, transport.total);
        }
    }
}
