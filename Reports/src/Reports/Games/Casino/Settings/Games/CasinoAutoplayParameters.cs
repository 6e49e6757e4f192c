using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    ///     Class contains Autoplay game parameters of the casino game
    /// </summary>
    public class CasinoAutoplayParameters {
        /// <summary>
        ///     Represents whether autoplay enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        ///     List of autoplay spins limits
        /// </summary>
        public ICollection<int> MaximumSpins { get; set; }

        /// <summary>
        ///     Autoplay single win limits
        /// </summary>
        public CasinoAutoplayLimit SingleWinLimits { get; set; }

        /// <summary>
        ///     Autoplay total loss limits
        /// </summary>
        public CasinoAutoplayLimit TotalLossLimits { get; set; }
    }
}
