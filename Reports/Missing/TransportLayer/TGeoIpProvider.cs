using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TGeoIpProvider : TBaseObject
    {
        public bool active;

        public DateTime? lastUpdateDate;

        public DateTime? releaseDate;

        public TGuid type;

        public bool updateInProgress;

        public int updatePeriodDays;
    }

    /// <summary>
    /// Where an IP address is, as the active GeoIP provider's database says.
    /// </summary>
    public class TIpLocation
    {
        public string country;

        public string region;

        public string city;
    }
}
