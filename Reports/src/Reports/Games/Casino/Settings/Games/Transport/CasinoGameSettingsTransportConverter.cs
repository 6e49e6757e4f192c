/*
 * Stores a transport settings object and a server so that the conversion into CasinoGameSettings
 * can run later, when CreateAsync is awaited.
 */
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport
{
    public class CasinoGameSettingsTransportConverter
    {
        private readonly TransportLayer.TCasinoGameSettings settings;
        private readonly IServer server;

        public CasinoGameSettingsTransportConverter(TransportLayer.TCasinoGameSettings settings, IServer server)
        {
            this.settings = settings;
            this.server = server;
        }

        public Task<CasinoGameSettings> CreateAsync()
        {
            return settings.CreateAsync(server);        
        }
    }
}
