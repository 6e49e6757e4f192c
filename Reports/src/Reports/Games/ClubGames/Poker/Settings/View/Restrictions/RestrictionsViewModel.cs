/*
 * Drives the restrictions section of a poker table group settings editor: chat access, take-seat
 * and reconnection access rules, hide-table and password. SetPreset fills the chat options and
 * rule lists, SetSettings or SetDefault fill the values, and Save writes them back. SetDefault
 * reads ChatAccess, which only SetPreset creates, so SetPreset has to run first. Messenger
 * messages keep the hide-table flags in step with the take-seat rule and reset the password option
 * on one game-type change.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Password;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Restrictions
{
    internal class RestrictionsViewModel : BasePokerTableGroupViewModel
    {
        private readonly RestrictionsService restrictionsService;
        private BLBaseGUID selectedAccess;
        private ObservableCollection<GuidItemViewModel> chatAccess;
        private bool hideTableEnabled;
        private bool hideTable;
        private string tableOrPoolString;
        /// <summary>
        /// The two values of TableOrPoolString: the constructor sets TABLE and SetBoostMode
        /// switches it to POOL.
        /// </summary>
        private const string TABLE = "table";
        private const string POOL = "pool";

        public RestrictionsViewModel(IMessenger messenger, PlayerAccessRuleNavigationService accessRuleNavigationService,
            RestrictionsService restrictionsService, PasswordAdditionalViewModel passwordViewModel)
        {
            this.restrictionsService = restrictionsService;
            // AllowNullItem lets "no rule" be picked; a null SelectedKey here is what
            // AccessRuleChanged reads as no take-seat rule. Only this selector gets the messenger;
            // the reconnection selector gets null.
            this.TakeSeatViewModel =
                new AccessRuleSingleSelectionViewModel(accessRuleNavigationService, messenger){AllowNullItem = true};
            this.ReconnectionViewModel =
                new AccessRuleSingleSelectionViewModel(accessRuleNavigationService, null){AllowNullItem = true};
            this.PasswordViewModel = passwordViewModel;

            messenger.Register<AccessRuleChangedMessage>(this, AccessRuleChanged);
            messenger.Register<GameMetaTypeChangedMessage>(this, OnGameMetaTypeChangedMessage);
            TableOrPoolString = TABLE;
        }

        /// <summary>
        /// Game type seen in the previous message; it starts as the enum's default value.
        /// </summary>
        private GameMetaType wasGameMetaType;

        private void OnGameMetaTypeChangedMessage(GameMetaTypeChangedMessage obj)
        {
            // Only the switch from ChinesePoker to Poker clears the password option; any other
            // change just records the new type.
            if (wasGameMetaType == GameMetaType.ChinesePoker && obj.GameMetaType == GameMetaType.Poker)
            {
                PasswordViewModel.OptionChecked = false;
            }

            wasGameMetaType = obj.GameMetaType;
        }

        private void AccessRuleChanged(AccessRuleChangedMessage message)
        {
            // Trace: disabled, then a rule is picked gives enabled and HideTable true. Enabled and
            // the rule changes gives HideTable untouched. Rule cleared gives both false. Disabled
            // and still no rule sets HideTable true, then back to false.
            var wasHideTableEnabled = this.HideTableEnabled;
            this.HideTableEnabled = this.TakeSeatViewModel.SelectedKey != null;
            if (!wasHideTableEnabled)
            {
                this.HideTable = true;
            }

            if (!this.HideTableEnabled)
            {
                this.HideTable = false;
            }
        }

        public AccessRuleSingleSelectionViewModel TakeSeatViewModel { get; set; }

        public AccessRuleSingleSelectionViewModel ReconnectionViewModel { get; set; }

        public PasswordAdditionalViewModel PasswordViewModel { get; set; }

        public BLBaseGUID SelectedAccess
        {
            get => selectedAccess;
            set => SetPropertyValue(ref selectedAccess, value, nameof(SelectedAccess));
        }

        public ObservableCollection<GuidItemViewModel> ChatAccess
        {
            get => chatAccess;
            set => SetPropertyValue(ref chatAccess, value, nameof(ChatAccess));
        }

        public bool HideTableEnabled
        {
            get => hideTableEnabled;
            set => SetPropertyValue(ref hideTableEnabled, value, nameof(HideTableEnabled));
        }

        public bool HideTable
        {
            get => hideTable;
            set => SetPropertyValue(ref hideTable, value, nameof(HideTable));
        }

        public string TableOrPoolString
        {
            get => tableOrPoolString;
            private set => SetPropertyValue(ref tableOrPoolString, value, nameof(TableOrPoolString));
        }

        public override void SetPreset(PokerTableGroupPresets presets)
        {
            LoadChatAccess();
            var preloadedAccessRules = presets.AccessRules;
            // If the rules are not loaded, the selectors keep whatever items they already had.
            if (preloadedAccessRules.IsLoaded)
            {
                LoadRules(preloadedAccessRules.Value);
            }
        }

        public override void SetSettings(PokerTableGroupSetting pokerTableGroupSetting)
        {
            // The option is checked only for a non-empty password.
            PasswordViewModel.OptionChecked = !string.IsNullOrEmpty(pokerTableGroupSetting.Password);
            PasswordViewModel.PasswordEditViewModel.Password = pokerTableGroupSetting.Password;
            SelectedAccess = pokerTableGroupSetting.ChatAccessibility;
            TakeSeatViewModel.SelectedKey = pokerTableGroupSetting.AccessRuleId;
            // Uses HideTableEnabled as it stands at this point, so a stored true is dropped while
            // hide-table is disabled.
            HideTable = HideTableEnabled && pokerTableGroupSetting.HideTable;
            ReconnectionViewModel.SelectedKey = pokerTableGroupSetting.ReconnectionAccessRuleId;
            if (PasswordViewModel.OptionChecked)
            {
                PasswordViewModel.PasswordEditViewModel.Password = pokerTableGroupSetting.Password;
            }
        }

        public override void SetDefault()
        {
            // Picks the first entry in the chat dictionary's order; this throws if ChatAccess is
            // still null or empty.
            SelectedAccess = ChatAccess.First().Key;
            HideTable = false;
        }

        public override void SetViewMode()
        {
            // Makes this model and each nested selector and password editor read-only.
            this.IsReadOnly = true;
            this.TakeSeatViewModel.IsReadOnly = true;
            this.ReconnectionViewModel.IsReadOnly = true;
            this.PasswordViewModel.IsReadOnly = true;
            this.PasswordViewModel.PasswordEditViewModel.IsReadOnly = true;
        }

        public override void SetBoostMode()
        {
            // In boost mode the password option is hidden and the wording becomes "pool".
            this.PasswordViewModel.OptionVisible = false;
            this.TableOrPoolString = POOL;
        }

        public override void Save(PokerTableGroupSetting pokerTableGroupSetting)
        {
            pokerTableGroupSetting.ChatAccessibility = SelectedAccess;
            pokerTableGroupSetting.AccessRuleId = TakeSeatViewModel.SelectedKey;
            pokerTableGroupSetting.ReconnectionAccessRuleId = ReconnectionViewModel.SelectedKey;
            // Saved as false whenever hide-table is disabled, whatever the checkbox holds.
            pokerTableGroupSetting.HideTable = HideTableEnabled && HideTable;
            // With the option unchecked the password is saved as null, which clears it.
            pokerTableGroupSetting.Password = PasswordViewModel.OptionChecked
                ? PasswordViewModel.PasswordEditViewModel.Password
                : null;
        }

        private void LoadChatAccess()
        {
            // A new collection is made on each call, so calling SetPreset again replaces the
            // options instead of adding duplicates.
            ChatAccess = new ObservableCollection<GuidItemViewModel>();
            foreach (var pair in restrictionsService.GetChatDictionary())
            {
                ChatAccess.Add(new GuidItemViewModel(pair.Key, pair.Value, true, true));
            }
        }

        private void LoadRules(System.Collections.Generic.IReadOnlyList<BLAccessRuleItem> accessRules)
        {
            // A null list becomes an empty one, so the selectors are cleared rather than left
            // unset.
            var rules = accessRules ?? new System.Collections.Generic.List<BLAccessRuleItem>();
            this.TakeSeatViewModel.SetData(rules);
            // Both selectors are given the take-seat selector's Items, so they choose from the
            // same rules.
            ReconnectionViewModel.Items = TakeSeatViewModel.Items;
        }
    }
}
