/*
 * Holds a transport object and a server for conversion. Remote game settings are converted later
 * through CreateAsync, while a remote system's game list is converted at once into
 * RemoteSystemGames.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.Games;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport
{
    public class RemoteGameSettingsTransportConverter
    {
        private readonly TransportLayer.TRemoteGameSettings settings;
        private readonly IServer server;

        public RemoteGameSettingsTransportConverter(TransportLayer.TRemoteGameSettings settings, IServer server)
        {
            this.settings = settings;
            this.server = server;
        }

        /// <summary>
        /// Only RemoteSystemGames is set here, and settings and server stay null. CreateAsync
        /// therefore depends on an instance built with the other constructor.
        /// </summary>
        public RemoteGameSettingsTransportConverter(TransportLayer.TExternalRemoteSystemGames transport, IServer server)
        {
            RemoteSystemGames = transport.Create(server);
        }

        public Task<RemoteGameSettings> CreateAsync()
        {
            return settings.CreateAsync(server);
        }

        public IReadOnlyList<BLRemoteSystemGames> RemoteSystemGames { get; }
    }
}
