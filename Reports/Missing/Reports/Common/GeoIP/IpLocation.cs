namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// Where an IP address is, as the active GeoIP provider says: what the providers form shows.
    /// </summary>
    internal class IpLocation
    {
        public IpLocation(string country, string region, string city)
        {
            Country = country;
            Region = region;
            City = city;
        }

        public string Country { get; }

        public string Region { get; }

        public string City { get; }
    }
}
