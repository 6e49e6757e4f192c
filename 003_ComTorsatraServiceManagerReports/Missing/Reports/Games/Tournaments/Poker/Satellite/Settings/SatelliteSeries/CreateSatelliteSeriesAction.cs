using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries
{
    public class CreateSatelliteSeriesAction : PlaceholderAction
    {
        public CreateSatelliteSeriesAction()
            : base("Create satellite series")
        {
        }
    }
}
