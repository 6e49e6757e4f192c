using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    public class GeoIPListAction : PlaceholderAction
    {
        public GeoIPListAction()
            : base("GeoIP list")
        {
        }
    }
}
