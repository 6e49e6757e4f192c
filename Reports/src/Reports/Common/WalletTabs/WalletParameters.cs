/*
 * A fixed wallet tab description with an id and a display name. IsFilled is the inverse of
 * isDefaultValue, so only non-default settings count as filled.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    using Com.Torsatra.ServiceManager.BizLogic;

    public class WalletParameters : IWalletTab
    {
        public BLBaseGUID WalletId { get; }
        public string WalletName { get; }
        public bool IsFilled { get; }

        public WalletParameters(BLBaseGUID walletId, string walletName, bool isDefaultValue)
        {
            WalletId = walletId;
            WalletName = walletName;
            IsFilled = !isDefaultValue;
        }
    }
}
