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
}
