using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    /// Class contains game parameters for casino game for specific wallet
    /// </summary>
    public class CasinoGameSettingsParameter {
        /// <summary>
        ///     Autoplay parameters
        /// </summary>
        public CasinoAutoplayParameters Autoplay { get; set; }

        /// <summary>
        ///     Represents whether double up hand is available
        /// </summary>
        public bool? DoubleUp { get; set; }

        /// <summary>
        /// Minimum reel spin time
        /// </summary>
        public int? MinimumReelSpinTime { get; set; }

        /// <summary>
        ///     Collection of available payout percents
        /// </summary>
        public IReadOnlyList<int> AvailablePayoutPercent { get; set; }

        /// <summary>
        ///     Current payout percent
        /// </summary>
        public int? PayoutPercent { get; set; }

        /// <summary>
        /// Wallet type
        /// </summary>
        public BLBaseGUID WalletType { get; set; }

        /// <summary>
        /// Wallet currency code
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// WalletType, CurrencyCode and AvailablePayoutPercent are not counted, so an entry that
        /// only names a wallet counts as having no parameters.
        /// </summary>
        public bool HasAnyParams() {
            return Autoplay != null ||
                   DoubleUp.HasValue ||
                   MinimumReelSpinTime.HasValue ||
                   PayoutPercent.HasValue;
        }
    }
}
