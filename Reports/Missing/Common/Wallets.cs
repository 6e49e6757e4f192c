using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// Which wallet types a list holds: all, or the general ones (money wallets, without the
    /// points and clan wallets).
    /// </summary>
    public enum WalletAttributes
    {
        All,

        General
    }

    /// <summary>
    /// A wallet type of the server: its id, name, currency code (also its short name) and
    /// attributes.
    /// </summary>
    public class BLWalletType
    {
        public BLWalletType(BLBaseGUID guid, string name, string currencyCode, WalletAttribute walletAttribute)
        {
            Guid = guid;
            Name = name;
            CurrencyCode = currencyCode;
            WalletAttribute = walletAttribute;
        }

        public BLBaseGUID Guid { get; }

        public string Name { get; }

        public string ShortName
        {
            get { return CurrencyCode; }
        }

        public string CurrencyCode { get; }

        public WalletAttribute WalletAttribute { get; }

        public bool Matches(WalletAttributes attributes)
        {
            return attributes == WalletAttributes.All || (WalletAttribute & (WalletAttribute.Points | WalletAttribute.Clans)) == 0;
        }
    }

    /// <summary>
    /// How a wallet shows money: the amount, a space, the currency code; points without decimals.
    /// </summary>
    public class WalletFormat : IMoneyFormat
    {
        public WalletFormat(BLWalletType walletType)
        {
            Symbol = walletType.CurrencyCode;
            FractionDigitsForShow = walletType.WalletAttribute.HasFlag(WalletAttribute.Points) ? 0 : 2;
        }

        public int FractionDigitsForShow { get; }

        public bool SpaceRequired
        {
            get { return true; }
        }

        public string Symbol { get; }

        public bool SymbolPrecedesAmount
        {
            get { return false; }
        }

        public string Suffix
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// Formats for one server: numbers as the current culture does, money as its wallet does.
    /// </summary>
    public class ServerFormatProvider : IFormatProvider, IWalletFormatProvider
    {
        private readonly IReadOnlyDictionary<BLBaseGUID, BLWalletType> walletTypes;

        public ServerFormatProvider(IReadOnlyDictionary<BLBaseGUID, BLWalletType> walletTypes)
        {
            this.walletTypes = walletTypes;
        }

        public object GetFormat(Type formatType)
        {
            return CultureInfo.CurrentCulture.GetFormat(formatType);
        }

        public WalletFormat GetWalletFormat(PocketType? pocketType, BLBaseGUID walletId)
        {
            return walletTypes.TryGetValue(new BLBaseGUID(walletId), out var walletType) ? new WalletFormat(walletType) : null;
        }

        /// <summary>
        /// The currency code of the wallet; null for a wallet the server does not have.
        /// </summary>
        public string GetWalletCurrencyCode(BLBaseGUID walletId)
        {
            return walletId != null && walletTypes.TryGetValue(new BLBaseGUID(walletId), out var walletType) ? walletType.CurrencyCode : null;
        }
    }
}
