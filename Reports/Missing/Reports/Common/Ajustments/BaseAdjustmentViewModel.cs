/*
 * Provides a base view model for adjusting a wallet's balance, along with its service interface, a
 * balance holder and an amount mask. Subclasses set the entity name, balance, currency mask and
 * currency code, and say which wallet is chosen. ValidateProperty checks Amount against the mask
 * and for zero, and requires a comment. Save parses the amount, calls IAdjustmentService.Adjust
 * and hands the result to OnSave.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments
{
    /// <summary>
    /// A correction of a balance: the amount (not zero, in the currency's format) added to the
    /// selected wallet's balance with the operator's comment.
    /// </summary>
    internal abstract class BaseAdjustmentViewModel : AsyncSaveViewModel
    {
        private readonly IAdjustmentService service;
        private string entityName;
        private bool singleUserVisible;
        private decimal balance;
        private string currencyMask;
        private string currencyCode;
        private string amount;
        private string comment;

        protected BaseAdjustmentViewModel(IAdjustmentService service)
        {
            this.service = service;
        }

        public abstract string BalanceText { get; }

        public abstract string Caption { get; }

        public abstract string OperationCaption { get; }

        public string EntityName
        {
            get => entityName;
            protected set => SetPropertyValue(ref entityName, value);
        }

        public bool SingleUserVisible
        {
            get => singleUserVisible;
            protected set => SetPropertyValue(ref singleUserVisible, value);
        }

        public decimal Balance
        {
            get => balance;
            private set => SetPropertyValue(ref balance, value);
        }

        /// <summary>
        /// The pattern an amount of the currency matches.
        /// </summary>
        public string CurrencyMask
        {
            get => currencyMask;
            protected set => SetPropertyValue(ref currencyMask, value);
        }

        public string CurrencyCode
        {
            get => currencyCode;
            protected set => SetPropertyValue(ref currencyCode, value);
        }

        public string Amount
        {
            get => amount;
            set => SetPropertyValue(ref amount, value);
        }

        public string Comment
        {
            get => comment;
            set => SetPropertyValue(ref comment, value);
        }

        /// <summary>
        /// Throws on a null or unparsable Amount; in ValidateProperty it is reached only after the
        /// text has passed the mask. The invariant culture makes the decimal separator a dot, as
        /// the mask expects.
        /// </summary>
        private decimal ParsedAmount => decimal.Parse(Amount.Trim(), CultureInfo.InvariantCulture);

        protected void SetBalance(BLUserBalance userBalance)
        {
            // Only the amount is kept; the wallet in BLUserBalance is not stored here.
            Balance = userBalance.Balance;
        }

        protected abstract BLBaseGUID GetSelectedWallet();

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // The conditions run left to right: the blank check guards Trim, and the mask match
            // guards the parse. With mask -?\d+(\.\d{1,2})?, 10.50 passes, 10.505 fails the mask,
            // and -0.00 matches but parses to zero, so it fails as well.
            if (propertyName == nameof(Amount) && (string.IsNullOrWhiteSpace(Amount) || !Regex.IsMatch(Amount.Trim(), "^(" + CurrencyMask + ")$") || ParsedAmount == 0))
            {
                yield return new ValidationError("Enter an amount other than zero, such as 10.50 or -5");
            }

            if (propertyName == nameof(Comment) && string.IsNullOrWhiteSpace(Comment))
            {
                yield return new ValidationError("Enter the reason of the adjustment");
            }
        }

        protected override async Task Save()
        {
            IsLoading = true;

            // The comment is sent trimmed. If Adjust throws, IsLoading is not reset and OnSave is
            // not called.
            var adjusted = await service.Adjust(GetSelectedWallet(), ParsedAmount, Comment.Trim());

            IsLoading = false;
            // OnSave gets the service's flag, which is true when the server made the adjustment.
            OnSave(adjusted);
        }
    }

    /// <summary>
    /// Adds an amount to the balance of a wallet; true when the server did it.
    /// </summary>
    internal interface IAdjustmentService
    {
        Task<bool> Adjust(BLBaseGUID wallet, decimal amount, string comment);
    }

    /// <summary>
    /// The balance of one wallet of a user.
    /// </summary>
    internal class BLUserBalance
    {
        public BLUserBalance(BLBaseGUID wallet, decimal balance)
        {
            Wallet = wallet;
            Balance = balance;
        }

        public BLBaseGUID Wallet { get; }

        public decimal Balance { get; }
    }

    /// <summary>
    /// The format of an amount of a currency with the given number of decimals.
    /// </summary>
    internal class CurrencyMask
    {
        public CurrencyMask(int decimals)
        {
            // With 2 decimals this gives -?\d+(\.\d{1,2})?, which allows 5, -5 and 10.5. With 0 or
            // fewer decimals only whole numbers are allowed. A value starting with a dot, such as
            // .5, never matches.
            RegExpMask = decimals > 0 ? @"-?\d+(\.\d{1," + decimals + "})?" : @"-?\d+";
        }

        public string RegExpMask { get; }
    }
}
