/*
 * Business object for a GeoIP provider, built from a TGeoIpProvider transport object. The
 * constructor copies every field once. The two optional dates are converted only when they are
 * present, so a missing date stays null. Only UpdatePeriodDays can be changed after construction.
 * ConverToTransport writes back just active, type and updatePeriodDays, so the dates and the
 * update-in-progress flag are never sent back.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;



namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    internal class BLGeoIpProvider : BLBaseEditable<TGeoIpProvider>
    {
        private readonly bool active;
        private readonly DateTime? lastUpdateDate;
        private readonly DateTime? releaseDate;
        private readonly BLBaseGUID type;
        private readonly bool updateInProgress;
        private int updatePeriodDays;

        protected BLGeoIpProvider(TGeoIpProvider transport, IServer server)
            : base(transport, server)
        {
            active = transport.active;
            // The converter runs only when a value is present, so lastUpdateDate stays null
            // otherwise.
            if (transport.lastUpdateDate.HasValue)
            {
                lastUpdateDate = TLConverterBase.GetDateTime(transport.lastUpdateDate);
            }

            if (transport.releaseDate.HasValue)
            {
                releaseDate = TLConverterBase.GetDateTime(transport.releaseDate);
            }

            type = TLConverterBase.GetBaseGUID(transport.type);
            updateInProgress = transport.updateInProgress;
            updatePeriodDays = transport.updatePeriodDays;
        }

        public bool Active
        {
            get { return active; }
        }

        public DateTime? LastUpdateDate
        {
            get { return lastUpdateDate; }
        }

        public DateTime? ReleaseDate
        {
            get { return releaseDate; }
        }

        public BLBaseGUID Type
        {
            get { return type; }
        }

        public bool UpdateInProgress
        {
            get { return updateInProgress; }
        }

        public int UpdatePeriodDays
        {
            get { return updatePeriodDays; }
            // This is the only setter. It is the one setting an edit can change before
            // ConverToTransport sends it.
            set { updatePeriodDays = value; }
        }

        protected override TGeoIpProvider ConverToTransport()
        {
            // The type GUID goes through PrepareGuid, not through the converter used to read it.
            return new TGeoIpProvider() {active = active, type = Com.Torsatra.ServiceManager.Reports.Common.TLConverter.PrepareGuid(type), updatePeriodDays = updatePeriodDays};
        }
    }
}
