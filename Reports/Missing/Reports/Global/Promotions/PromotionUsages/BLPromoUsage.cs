/*
 * Declares the promo usage row type, which is built from a TPromoUsage transport and a server,
 * along with its serializable filter and three row actions: approve, decline and view bonuses.
 * Each type only forwards its constructor arguments to a Placeholder base.
 * ViewPromoUsageBonusesAction is the only one that adds state: a permission string supplied by
 * whoever creates it.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.PromotionUsages
{
    public class BLPromoUsage : PlaceholderRow
    {
        /// <summary>
        /// Protected, so only derived types can call it.
        /// </summary>
        protected BLPromoUsage(TPromoUsage transport, IServer server)
            : base(transport, server)
        {
        }
    }

    [Serializable]
    public class BLPromotionsUsagesFilter : PlaceholderFilter
    {
        /// <summary>
        /// Lets the filter be created without a server.
        /// </summary>
        public BLPromotionsUsagesFilter()
        {
        }

        public BLPromotionsUsagesFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The deserialization constructor, which the runtime serializer calls to rebuild the
        /// filter from SerializationInfo.
        /// </summary>
        protected BLPromotionsUsagesFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class ApprovePromoUsageAction : PlaceholderRowAction
    {
        public ApprovePromoUsageAction()
            : base("Approve promo usage")
        {
        }
    }

    public class DeclinePromoUsageAction : PlaceholderRowAction
    {
        public DeclinePromoUsageAction()
            : base("Decline promo usage")
        {
        }
    }

    public class ViewPromoUsageBonusesAction : PlaceholderRowAction
    {
        private readonly string permission;

        public ViewPromoUsageBonusesAction(string permission)
            : base("View promo usage bonuses")
        {
            this.permission = permission;
        }

        /// <summary>
        /// Returns the string passed to the constructor rather than a fixed one, so each place that
        /// creates the action decides which permission it needs.
        /// </summary>
        protected override string Permission => permission;
    }
}
