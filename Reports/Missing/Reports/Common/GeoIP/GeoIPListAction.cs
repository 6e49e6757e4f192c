using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// Opens the GeoIP providers form of the server chosen in the server tree.
    /// </summary>
    public class GeoIPListAction : ServerTreeAction
    {
        protected override string Permission => "GeoIP list (Server Explorer)";

        public override string GetCaption() => "GeoIP list";

        protected override void Execute(IServer server)
        {
            new GeoIPListActionLogic(server).Call();
        }
    }
}
