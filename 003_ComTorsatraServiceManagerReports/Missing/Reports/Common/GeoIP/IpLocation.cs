namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// Where an IP address is, as a GeoIP provider says; no file of this code shows its data.
    /// </summary>
    internal class IpLocation
    {
    }
}
