using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.Details
{
    /// <summary>
    /// What a promotion paid out; its kinds add their own figures.
    /// </summary>
    public abstract class BasePromotionPayoutDetails : BLBase
    {
        protected BasePromotionPayoutDetails(TBaseObject transport, IServer server) : base(transport, server)
        {
        }

        /// <summary>
        /// A missing array gives no rows.
        /// </summary>
        protected static IReadOnlyList<PromoBonusCounterRow> GetPromoBonusCounters(TPromoBonusCounter[] counters, IServer server)
        {
            return (counters ?? new TPromoBonusCounter[0]).Select(counter => new PromoBonusCounterRow(counter.name, counter.count)).ToList();
        }
    }

    /// <summary>
    /// How many bonuses of one kind were paid out.
    /// </summary>
    public class PromoBonusCounterRow
    {
        public PromoBonusCounterRow(string name, long count)
        {
            Name = name;
            Count = count;
        }

        public string Name { get; }

        public long Count { get; }
    }
}
