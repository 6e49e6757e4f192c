using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services
{
    /// <summary>
    /// The additional options of a poker windfall setting as the editor saves them.
    /// </summary>
    internal class PokerWindfallSetting
    {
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
    }
}
