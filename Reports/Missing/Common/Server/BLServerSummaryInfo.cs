using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// The root card of a server: its name, address and who is logged in, read from the
    /// connection when shown.
    /// </summary>
    public class BLServerSummaryInfo : BLBase
    {
        private readonly ServerConnect server;

        public BLServerSummaryInfo(ServerConnect server)
            : base(server)
        {
            this.server = server;
        }

        [DisplayText("Server")]
        public string ServerName => server.ServerName;

        [DisplayText("Address")]
        public string Address => server.Url;

        [DisplayText("State")]
        public string State => server.IsAuthorized ? "Logged in" : "Not logged in";

        [DisplayText("Operator")]
        public string Operator => server.UserName;
    }
}
