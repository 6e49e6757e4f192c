/*
 * Turns one TUserWallet transport into a report row. The constructor reads the owner's id, the
 * wallet type and the preferred flag, and GetOrderProperties orders the type before the flag.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary
{
    /// <summary>
    /// One wallet of the player.
    /// </summary>
    internal class BLPlayerWallet : BLReportBase
    {
        protected BLPlayerWallet(TUserWallet transport, IServer server)
            : base(transport, server)
        {
            // Both references become bare ids; no names are looked up here.
            UserId = TLConverterBase.GetBaseGUID(transport.user);
            WalletType = TLConverterBase.GetBaseGUID(transport.walletType);
            Preferred = transport.preferred;
        }

        /// <summary>
        /// It has no DisplayText and is not in GetOrderProperties, so it ties the row to its player
        /// without being one of the ordered display properties.
        /// </summary>
        public BLBaseGUID UserId { get; }

        [DisplayText("Wallet type")]
        public BLBaseGUID WalletType { get; }

        [DisplayText("Preferred")]
        public bool Preferred { get; }

        public override string GetCaption()
        {
            return "Player wallet";
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(WalletType), nameof(Preferred) };
        }
    }
}
