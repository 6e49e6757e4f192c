using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common
{
    /// <summary>
    /// A page of the table group editor: it is given the presets, then either the defaults or a
    /// group's settings, and writes its part back on save.
    /// </summary>
    internal abstract class BasePokerTableGroupViewModel : BaseValidateViewModel
    {
        public abstract void SetPreset(PokerTableGroupPresets presets);

        public abstract void SetSettings(PokerTableGroupSetting pokerTableGroupSetting);

        public abstract void SetDefault();

        public virtual void SetEditMode()
        {
        }

        public abstract void SetViewMode();

        /// <summary>
        /// The group is a boost pool rather than tables.
        /// </summary>
        public virtual void SetBoostMode()
        {
        }

        public abstract void Save(PokerTableGroupSetting pokerTableGroupSetting);
    }
}
