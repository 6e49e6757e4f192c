using System;
using System.Globalization;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// An amount in a wallet. Amounts compare by value alone; formatted with the server's format
    /// provider it shows as its wallet shows money, such as "1,234.50 USD".
    /// </summary>
    public sealed class Money : IComparable<Money>, IFormattable
    {
        public static readonly Money ZERO = new Money(0, null);

        public Money(decimal value, BLBaseGUID wallet)
        {
            Value = value;
            Wallet = wallet;
        }

        public decimal Value { get; }

        public BLBaseGUID Wallet { get; }

        public static bool operator >(Money first, Money next)
        {
            return first.CompareTo(next) > 0;
        }

        public static bool operator <(Money first, Money next)
        {
            return first.CompareTo(next) < 0;
        }

        public int CompareTo(Money other)
        {
            return Value.CompareTo(other.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is Money other && other.Value == Value && Equals(other.Wallet, Wallet);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }

        public string ToString(IFormatProvider provider)
        {
            return ToString(null, provider);
        }

        /// <summary>
        /// Without the wallet's format (no wallet, or a provider that has no wallets) the amount is
        /// shown with two decimals, or in the given number format.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            var walletFormat = Wallet == null ? null : (provider as IWalletFormatProvider)?.GetWalletFormat(null, Wallet);

            if (walletFormat == null)
            {
                return Value.ToString(format ?? "N2", provider);
            }

            var amount = Math.Abs(Value).ToString("N" + walletFormat.FractionDigitsForShow, provider);
            var space = walletFormat.SpaceRequired ? " " : string.Empty;
            var text = walletFormat.SymbolPrecedesAmount ? walletFormat.Symbol + space + amount : amount + space + walletFormat.Symbol;

            return (Value < 0 ? "-" : string.Empty) + text + walletFormat.Suffix;
        }
    }
}
