using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    /// Class represents autoplay limit for spins or wins
    /// </summary>
    public class CasinoAutoplayLimit {
        /// <summary>
        /// The limits collection is stored as given and is not copied, so later changes to it by
        /// the caller show through this object.
        /// </summary>
        public CasinoAutoplayLimit(bool enabled, ICollection<int> limits) {
            Enabled = enabled;
            Limits = limits;
        }

        /// <summary>
        /// Represents whether autoplay enabled
        /// </summary>
        public bool Enabled { get; }

        /// <summary>
        /// List of limits
        /// </summary>
        public ICollection<int> Limits { get; }
    }
}
