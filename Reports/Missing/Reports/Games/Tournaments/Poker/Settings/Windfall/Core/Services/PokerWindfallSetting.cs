using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services
{
    /// <summary>
    /// The additional options of a poker windfall setting as the editor saves them.
    /// </summary>
    internal class PokerWindfallSetting
    {
        public BLBaseGUID Id { get; set; }

        public string Name { get; set; }

        public BLDealMakingSettings DealMakingSettings { get; set; } = new BLDealMakingSettings();

        public bool Flipout { get; set; }

        public bool ForcedShowdown { get; set; }
    }

    /// <summary>
    /// What the editor knows of the server when it opens a windfall setting.
    /// </summary>
    internal class PokerWindfallSettingBean
    {
        public bool DealMakingFeatureEnabled { get; set; }

        public WebDocPageUrl WebDocPageUrl { get; set; }

        /// <summary>
        /// The names of the poker game types, and those whose tables allow the additional options.
        /// </summary>
        public IDictionary<BLBaseGUID, string> GameTypes { get; set; } = new Dictionary<BLBaseGUID, string>();

        public ICollection<BLBaseGUID> AllowedGameTypes { get; set; } = new List<BLBaseGUID>();
    }
}
