/*
 * Declares the server method identifiers for reading, saving and activating GeoIP providers,
 * updating a provider's database and looking up an IP address.
 */
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// The server methods of the GeoIP providers, beside those of MethodIdCM.
    /// </summary>
    public static class GeoIpMethodIds
    {
        /// <summary>
        /// Each identifier is built from its own field name through nameof, so renaming a field
        /// changes the identifier passed to the server.
        /// </summary>
        public static readonly MethodId GET_GEOIP_PROVIDERS = new MethodId(nameof(GET_GEOIP_PROVIDERS), "Get GeoIP providers");
        public static readonly MethodId SET_GEOIP_PROVIDER = new MethodId(nameof(SET_GEOIP_PROVIDER), "Set GeoIP provider");
        public static readonly MethodId ACTIVATE_GEOIP_PROVIDER = new MethodId(nameof(ACTIVATE_GEOIP_PROVIDER), "Activate GeoIP provider");
        public static readonly MethodId UPDATE_GEOIP_DB = new MethodId(nameof(UPDATE_GEOIP_DB), "Update GeoIP database");
        public static readonly MethodId CHECK_IP_LOCATION = new MethodId(nameof(CHECK_IP_LOCATION), "Check IP location");
    }
}
