using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    /// <summary>
    /// A tab of settings for one wallet.
    /// </summary>
    public interface IWalletTab
    {
        BLBaseGUID WalletId { get; }

        string WalletName { get; }

        bool IsFilled { get; }
    }

    /// <summary>
    /// Which values a setting accepts, and the message for one it does not.
    /// </summary>
    public interface IValueSpecification
    {
        bool IsValid(decimal value);

        string ErrorText { get; }
    }
}
