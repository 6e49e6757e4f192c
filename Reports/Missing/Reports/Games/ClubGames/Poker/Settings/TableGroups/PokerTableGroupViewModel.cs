/*
 * Drives the editor of a poker table group. The constructor builds the options and restrictions
 * pages around one shared messenger. Load must run before the editor is used: it fetches presets
 * and access rules, applies presets and then defaults to both pages, selects a game type and, for
 * an existing group, lays the group's own settings over the defaults. Choosing a game type
 * broadcasts on the messenger so the pages follow it. Save copies the name, the game type and both
 * pages into a setting and sends it, and Validate checks this model, both pages and every option
 * model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Additional;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.AllInCashout;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Anonymous;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.BBJ;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Disconnection;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Password;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Restrictions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// A poker table group, new or one of the server's (edited, or only viewed): its name and
    /// game type, and the options and restrictions pages; all-in cashout is offered only for the
    /// game types the presets name.
    /// </summary>
    internal class PokerTableGroupViewModel : AsyncValidateSaveViewModel, IAsyncLoadViewModel
    {
        /// <summary>
        /// One messenger is shared by every page and option model, and SelectedGameType's messages
        /// reach them through it.
        /// </summary>
        private readonly IMessenger messenger = new Messenger();
        private readonly SessionContext sessionContext;
        private readonly PokerTableGroupRepository repository;
        private readonly IReadOnlyDictionary<BLBaseGUID, string> gameTypes;
        private readonly PokerTableGroupSetting setting;
        private readonly bool editable;
        private PokerTableGroupPresets presets;
        private string name;
        private BLBaseGUID selectedGameType;

        /// <summary>
        /// A new group: no setting, and editable.
        /// </summary>
        public PokerTableGroupViewModel(IServer server)
            : this(server, null, true)
        {
        }

        /// <summary>
        /// The group's settings shown in its pages, editable or read-only.
        /// </summary>
        public PokerTableGroupViewModel(IServer server, PokerTableGroupSetting setting, bool editable)
        {
            this.setting = setting;
            this.editable = editable;
            sessionContext = new SessionContext(server);
            repository = new PokerTableGroupRepository(server);

            var restrictionsService = new RestrictionsService(server);

            gameTypes = restrictionsService.GetGameTypes();
            // Built once from the session's game types dictionary; Load passes one of its keys to
            // SelectedGameType.
            GameTypes = gameTypes.Select(pair => new GuidItemViewModel(pair.Key, pair.Value, true, true)).ToList();
            Options = new OptionsViewModel(messenger,
                new BadBeatJackpotAdditionalViewModel(messenger, new BadBeatJackpotSingleSelectionViewModel(restrictionsService.GetBadBeatJackpots())),
                new AnonymousAdditionalViewModel(messenger),
                new DisconnectionAdditionalViewModel(messenger),
                new AllInCashoutAdditionalViewModel(messenger, new FeaturesService(server).IsEnabled(FeatureKeys.ALL_IN_CASHOUT)));
            Restrictions = new RestrictionsViewModel(messenger,
                new PlayerAccessRuleNavigationService(server, new[] { sessionContext.Constants.UserAccessAreas.PokerTable }),
                restrictionsService, new PasswordAdditionalViewModel(messenger));

            // Every option model, the password model of the restrictions page included, gets the
            // session's web documentation page address.
            foreach (var option in OptionViewModels)
            {
                option.DocPageUrl = sessionContext.WebDocPageUrl;
            }
        }

        public IReadOnlyList<GuidItemViewModel> GameTypes { get; }

        public OptionsViewModel Options { get; }

        public RestrictionsViewModel Restrictions { get; }

        /// <summary>
        /// Returns a new array on each read, listing the option models of both pages; the
        /// constructor and Validate walk it.
        /// </summary>
        public IEnumerable<BasePokerTableGroupOptionViewModel> OptionViewModels => new BasePokerTableGroupOptionViewModel[]
        {
            Options.BadBeatJackpotViewModel, Options.AnonymousViewModel, Options.DisconnectionViewModel, Options.AllInCashoutViewModel, Restrictions.PasswordViewModel
        };

        public string Name
        {
            get => name;
            set => SetPropertyValue(ref name, value);
        }

        /// <summary>
        /// Choosing a game type tells the pages, and offers all-in cashout only for the game
        /// types the presets name.
        /// </summary>
        public BLBaseGUID SelectedGameType
        {
            get => selectedGameType;
            set
            {
                // Messages go out only when the value actually changes, so setting the same game
                // type twice sends nothing.
                if (SetPropertyValue(ref selectedGameType, value))
                {
                    messenger.Send(new GameMetaTypeChangedMessage(GameMetaType.Poker));
                    // Before Load, presets is null and the message disables all-in cashout; after
                    // it, cashout is enabled only if the presets list the chosen type. For
                    // example, if the presets name only type A, choosing A sends true and choosing
                    // B sends false.
                    messenger.Send(new AllInCashoutOptionEnabledMessage(presets?.AllInCashoutGameTypes.Contains(value) == true));
                }
            }
        }

        public async Task Load()
        {
            IsLoading = true;
            presets = await repository.GetPresets(sessionContext.Constants.UserTypes.Player, new[] { sessionContext.Constants.UserAccessAreas.PokerTable });
            IsLoading = false;

            // The order matters: presets and defaults come first, then the game type, whose
            // message now sees loaded presets, and last ShowSetting, which overwrites the defaults
            // with the group's own values.
            Options.SetPreset(presets);
            Restrictions.SetPreset(presets);
            Options.SetDefault();
            Restrictions.SetDefault();
            Options.AllInCashoutViewModel.DisabledOptionTooltip = "All-in cashout is offered for "
                + new AdditionalOptionsTooltipBuilder(gameTypes.ToDictionary(pair => pair.Key, pair => pair.Value)).GetFormattedAllowedGames(presets.AllInCashoutGameTypes.ToList());
            // A new group starts on the first game type, or on null when the dictionary is empty,
            // which then fails validation.
            SelectedGameType = setting == null ? GameTypes.FirstOrDefault()?.Key : setting.GameType;

            if (setting != null)
            {
                ShowSetting();
            }
        }

        /// <summary>
        /// The pages and the options they show are checked too.
        /// </summary>
        public override bool Validate()
        {
            var children = new BaseValidateViewModel[] { Options, Restrictions }.Concat(OptionViewModels);

            // child.Validate() is called before && isValid, so every child is checked even after
            // an earlier one fails, and all errors show at once.
            return children.Aggregate(base.Validate(), (isValid, child) => child.Validate() && isValid);
        }

        protected override async Task Save()
        {
            // A new group is built from an empty transport: it has no id, is disabled, has no
            // boost and has empty attributes.
            var setting = this.setting ?? new PokerTableGroupSetting(new TPokerTableGroup());

            setting.Name = Name;
            setting.GameType = SelectedGameType;

            Options.Save(setting);
            // This runs after Options.Save, so the attributes sent are the ones from
            // GetPokerTableAttributes.
            setting.PokerTableAttributes = Options.GetPokerTableAttributes();
            Restrictions.Save(setting);
            // OnSave receives only whether the call loaded.
            OnSave((await repository.Save(setting)).IsLoaded);
        }

        /// <summary>
        /// The pages show the group's settings over the defaults; an existing group keeps the
        /// options it was created with, and a boost group is a pool.
        /// </summary>
        private void ShowSetting()
        {
            Name = setting.Name;
            Options.SetSettings(setting);
            Restrictions.SetSettings(setting);

            // On both pages, edit or view mode is set first, and then boost mode is added on top
            // for a boost group.
            foreach (var page in new BasePokerTableGroupViewModel[] { Options, Restrictions })
            {
                if (editable)
                {
                    page.SetEditMode();
                }
                else
                {
                    page.SetViewMode();
                }

                if (setting.Boost)
                {
                    page.SetBoostMode();
                }
            }

            // The editor is read-only only when the group was opened as not editable.
            IsReadOnly = !editable;
        }

        /// <summary>
        /// Checks one property at a time: a blank or whitespace name, or no game type, gives an
        /// error.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(Name) && string.IsNullOrWhiteSpace(Name))
            {
                yield return new ValidationError("Enter the name of the table group.");
            }

            if (propertyName == nameof(SelectedGameType) && SelectedGameType == null)
            {
                yield return new ValidationError("Choose a game type.");
            }
        }
    }
}
