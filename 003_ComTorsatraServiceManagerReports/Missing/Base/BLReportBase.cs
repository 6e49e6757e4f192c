using System.ComponentModel;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// Row of a report: a business object with its caption, its column order and the session data
    /// of its server.
    /// </summary>
    public abstract class BLReportBase : BLBase
    {
        protected BLReportBase()
        {
        }

        protected BLReportBase(IServer server)
            : base(server)
        {
        }

        protected BLReportBase(TBaseObject transport, IServer server)
            : base(transport, server)
        {
        }

        [Browsable(false)]
        public BLSessionData SessionData
        {
            get { return SessionDataCache.Instance[Server]; }
        }

        [Browsable(false)]
        public BLConstants Constants
        {
            get { return SessionData.Constants; }
        }

        [Browsable(false)]
        public ServerFormatProvider ServerFormatProvider
        {
            get { return SessionData.ServerFormatProvider; }
        }

        /// <summary>
        /// Name of the property whose link a double click opens; null opens the row itself.
        /// </summary>
        [Browsable(false)]
        public virtual string DefaultExplorer
        {
            get { return null; }
        }

        public abstract string GetCaption();

        /// <summary>
        /// Names of the properties shown, in column order.
        /// </summary>
        public abstract string[] GetOrderProperties();
    }
}
