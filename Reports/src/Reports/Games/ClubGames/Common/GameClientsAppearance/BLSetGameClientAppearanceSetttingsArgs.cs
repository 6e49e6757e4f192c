/*
 * Gathers the per-face settings and the default settings into one list and turns them into the
 * transport arguments for a set-settings request.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class BLSetGameClientAppearanceSetttingsArgs
    {
        private readonly ICollection<BLGameClientAppearance> settings;

        public BLSetGameClientAppearanceSetttingsArgs(BLGameClientAppearance defaultSettings, 
            ICollection<BLGameClientAppearance> faceSettings)
        {
            // The list copies faceSettings' elements, so later changes to the caller's collection
            // are not seen here, and the default settings come last.
            settings = new List<BLGameClientAppearance>(faceSettings) { defaultSettings };
        }

        public TSetGameClientAppearanceSetttingsArgs CreateTransport(IServer server)
        {
            return new TSetGameClientAppearanceSetttingsArgs
            {
                settings = settings.Select(appearance => appearance.ConvertToTransport(server)).ToArray()
            };
        }
    }
}
