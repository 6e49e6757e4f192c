using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.Transport
{
    /// <summary>
    /// The form a loaded pack comes back in; its avatars load when the pack is created.
    /// </summary>
    public class AvatarsPackTransportConverter
    {
        private readonly TAvatarsPack transport;
        private readonly IServer server;

        public AvatarsPackTransportConverter(TAvatarsPack transport, IServer server)
        {
            this.transport = transport;
            this.server = server;
        }

        public Task<AvatarsPack> CreateAsync()
        {
            return transport.CreateAsync(server);
        }
    }
}
