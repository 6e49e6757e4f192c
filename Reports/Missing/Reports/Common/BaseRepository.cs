using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common
{
    /// <summary>
    /// Base of the repositories: the server whose calls they wrap.
    /// </summary>
    public abstract class BaseRepository
    {
        protected readonly IServer server;

        protected BaseRepository(IServer server)
        {
            this.server = server;
        }

        protected BLConstants Constants
        {
            get { return SessionDataCache.Instance[server].Constants; }
        }
    }
}
