/*
 * Report row for one agent wallet. It reads the owning user id and the wallet type id from the
 * TUserWallet, and offers a fixed caption with no properties to order by.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.Cashier.Summary
{
    /// <summary>
    /// One wallet of the agent.
    /// </summary>
    internal class BLAgentWallet : BLReportBase
    {
        protected BLAgentWallet(TUserWallet transport, IServer server)
            : base(transport, server)
        {
            // Both ids go through GetBaseGUID, the same conversion BLUser uses for its user type.
            UserId = TLConverterBase.GetBaseGUID(transport.user);
            WalletType = TLConverterBase.GetBaseGUID(transport.walletType);
        }

        public BLBaseGUID UserId { get; }

        public BLBaseGUID WalletType { get; }

        public override string GetCaption()
        {
            return "Agent wallet";
        }

        public override string[] GetOrderProperties()
        {
            return new string[0];
        }
    }
}
