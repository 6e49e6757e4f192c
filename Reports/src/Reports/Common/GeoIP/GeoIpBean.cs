/*
 * Mutable state shared by the GeoIP screen. It holds the map of provider type names, the selected
 * type and provider, the IP being checked and its resolved location, and the set of provider
 * types. It also carries public handler fields. The SimpleHandler fields name the actions:
 * changing provider, saving, activating, checking an IP and updating the database. The BoolHandler
 * fields are named as GUI-refresh callbacks for after loading and after each action. Code holding
 * the bean sets these fields and calls them.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;



namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    internal class GeoIpBean
    {
        private IDictionary<BLBaseGUID, string> providerTypes;
        private BLBaseGUID selectedProviderType;
        private BLGeoIpProvider selectedProvider;
        private BLGeoIpProviderTypes geoIpProviderTypes;
        private string ip;
        private IpLocation ipLocation;

        /// <summary>
        /// These are plain public fields, not events, so assigning one replaces whatever handler
        /// was there before.
        /// </summary>
        public SimpleHandler ChangeProvider;
        public SimpleHandler Save;
        public SimpleHandler ActivateProvider;
        public SimpleHandler CheckIP;
        public SimpleHandler UpdateDB;
        /// <summary>
        /// Each BoolHandler takes a bool, passed by whoever invokes it.
        /// </summary>
        public BoolHandler UpdateGUIAfterLoading;
        public BoolHandler UpdateGUIAfterActivationProvider;
        public BoolHandler UpdateGUIAfterIpChecking;
        public BoolHandler UpdateGUIAfterSaving;
        public BoolHandler UpdateGUIAfterUpdateDb;

        /// <summary>
        /// Maps each provider type GUID to its display name. The selected type is expected to be
        /// one of its keys.
        /// </summary>
        public IDictionary<BLBaseGUID, string> ProviderTypes
        {
            get { return providerTypes; }

            set { providerTypes = value; }
        }

        public BLBaseGUID SelectedProviderType
        {
            get { return selectedProviderType; }

            set { selectedProviderType = value; }
        }

        public BLGeoIpProvider SelectedProvider
        {
            get { return selectedProvider; }

            set { selectedProvider = value; }
        }

        public string Ip
        {
            get { return ip; }

            set { ip = value; }
        }

        public IpLocation IpLocation
        {
            get { return ipLocation; }

            set { ipLocation = value; }
        }

        public BLGeoIpProviderTypes GeoIpProviderTypes
        {
            get { return geoIpProviderTypes; }

            set { geoIpProviderTypes = value; }
        }
    }
}
