/*
 * Edits a poker windfall setting: the name plus three option view models that load from and write
 * back to one PokerWindfallSetting, which is sent through the repository on save. Flipout and
 * ForcedShowdown share one messenger so their checks can exclude each other. Every option gets the
 * same tooltip naming the game types that allow it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.CheckOption;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.View
{
    /// <summary>
    /// A poker windfall setting: its name and the deal-making, flipout and forced-showdown options,
    /// each offered with its help page and, when disabled, the game types that allow it.
    /// </summary>
    internal class PokerWindfallSettingsViewModel : AsyncValidateSaveViewModel
    {
        private readonly PokerWindfallSettingRepository repository;
        private PokerWindfallSetting setting;
        private string name;

        public PokerWindfallSettingsViewModel(PokerWindfallSetting setting, PokerWindfallSettingBean bean, PokerWindfallSettingRepository repository)
        {
            this.setting = setting;
            this.repository = repository;
            // Created per editor, so option messages stay within this window.
            var messenger = new Messenger();
            name = setting.Name;
            DealMaking = new DealMakingAdditionalViewModel();
            Flipout = new FlipoutAdditionalViewModel(messenger);
            ForcedShowdown = new ForcedShowdownAdditionalViewModel(messenger);
            // The tooltip is built once from the game type names and the allowed list, and all
            // options share it.
            var tooltip = "Available for " + new AdditionalOptionsTooltipBuilder(bean.GameTypes).GetFormattedAllowedGames(bean.AllowedGameTypes) + " tables";

            // DealMaking gets its defaults before Init reads the setting, and Load runs only after
            // every option has been initialised.
            DealMaking.SetDefault();
            // Each option must derive from WindfallOptionViewModel, or this cast throws.
            foreach (var option in Options.Cast<WindfallOptionViewModel>())
            {
                option.DisabledOptionTooltip = tooltip;
                option.Init(setting, bean);
            }

            DealMaking.Load();
            // Called last, after every option holds its loaded state.
            ForcedShowdown.GameMetaTypeChanged(GameMetaType.Poker);
        }

        public static PokerWindfallSettingsViewModel Create(IServer server)
        {
            var sessionData = SessionDataCache.Instance[server];
            // The poker game types are copied into a new dictionary with the same keys as the
            // session dictionary.
            var gameTypes = sessionData.Dictionaries.GetDictionary("DYID_POKER_GAME_TYPES").ToDictionary(pair => pair.Key, pair => pair.Value);
            var bean = new PokerWindfallSettingBean
            {
                DealMakingFeatureEnabled = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.DEAL_MAKING), server),
                WebDocPageUrl = new WebDocPageUrl(server.Url),
                GameTypes = gameTypes,
                AllowedGameTypes = sessionData.Dictionaries.GetDictionary("DYID_POKER_ADDITIONAL_OPTIONS_GAME_TYPES").Keys.ToList()
            };
            // Always starts from a new, empty setting.
            return new PokerWindfallSettingsViewModel(new PokerWindfallSetting(), bean, new PokerWindfallSettingRepository(server));
        }

        public string Name
        {
            get => name;
            set => SetPropertyValue(ref name, value);
        }

        public DealMakingAdditionalViewModel DealMaking { get; }

        public FlipoutAdditionalViewModel Flipout { get; }

        public ForcedShowdownAdditionalViewModel ForcedShowdown { get; }

        /// <summary>
        /// Returns a new array on each read, always in the order deal-making, flipout, forced
        /// showdown.
        /// </summary>
        public IReadOnlyList<IOptionViewModel> Options => new IOptionViewModel[] { DealMaking, Flipout, ForcedShowdown };

        /// <summary>
        /// The setting as the server keeps it after the last save.
        /// </summary>
        public PokerWindfallSetting Setting => setting;

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A null, empty or whitespace name yields the only error this view model reports.
            if (propertyName == nameof(Name) && string.IsNullOrWhiteSpace(Name))
            {
                yield return new ValidationError("Name is required");
            }
        }

        protected override async Task Save()
        {
            // The name is trimmed only here, so validation accepts padded names.
            setting.Name = Name.Trim();
            DealMaking.Save(setting);
            Flipout.Save(setting);
            ForcedShowdown.Save(setting);
            // Each option writes or resets its part of the setting before the whole setting is
            // sent.
            var result = await repository.Set(setting);
            if (result.IsLoaded)
            {
                // On success the server's copy replaces the edited one. On failure the edited
                // values stay for another try.
                setting = result.Value;
            }

            OnSave(result.IsLoaded);
        }
    }
}
