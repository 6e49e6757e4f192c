/*
 * Supplies the load parameters for a view list filtered by context objects.
 */
using System;
using System.Linq;

using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.Reports.Common;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Lists
{
    internal class BLContextFilteredViewList : BLViewListBase
    {
        /// <summary>
        /// Passes the filter, then the context ids as a GUID array; Cast throws if any context
        /// object is not a BLBaseGUID.
        /// </summary>
        protected override Object[] GetLoadParameters()
            => new Object[]
            {
                FilterLoad,
                TLConverter.PrepareGUIDArray(ContextIdObjects.Cast<BLBaseGUID>().ToList())
            };
    }
}
