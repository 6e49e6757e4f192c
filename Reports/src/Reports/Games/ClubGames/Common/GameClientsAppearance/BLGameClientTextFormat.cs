/*
 * Text style for one client type: color, weight and background color as strings that can be
 * changed later, while ClientType is fixed at construction.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    public class BLGameClientTextFormat
    {
        protected BLGameClientTextFormat() { }

        /// <summary>
        /// Leaves color, weight and background color null until they are set.
        /// </summary>
        public BLGameClientTextFormat(BLBaseGUID clientType)
        {
            ClientType = clientType;
        }

        public BLGameClientTextFormat(BLBaseGUID clientType, string color, string weight, string backgroundColor)
        {
            ClientType = clientType;
            Color = color;
            Weight = weight;
            BackgroundColor = backgroundColor;
        }
        public string Color { get; set; }

        public string Weight { get; set; }

        public string BackgroundColor { get; set; }

        public BLBaseGUID ClientType { get; }
    }
}
