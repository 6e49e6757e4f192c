/*
 * Gives every additional option of a poker table group a shared state: a caption looked up by
 * option type, a checked flag, enabled, visible and required flags, a read-only edit mode and a
 * help page link. The commands guard the checked flag: checking needs the option enabled and
 * editable, and unchecking needs it editable and not required. Subclasses react to a real change
 * of the flag through OnCheckOption. Their message handlers either follow another option's enabled
 * state or uncheck this option when a rival is checked.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.CheckOption;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common
{
    internal enum PokerTableGroupOptionType
    {
        AllInOrFold,

        Anonymous,

        AllInCashout,

        BadBeatJackpot,

        DisconnectionProtection,

        Password
    }

    /// <summary>
    /// An additional option of a poker table group: checked or not, offered or not (a disabled
    /// option is unchecked and shows its tooltip), with its help page.
    /// </summary>
    internal abstract class BasePokerTableGroupOptionViewModel : BaseValidateViewModel, IOptionViewModel
    {
        /// <summary>
        /// The constructor indexes this table, so a new option type without an entry makes
        /// construction throw.
        /// </summary>
        private static readonly Dictionary<PokerTableGroupOptionType, string> Captions = new Dictionary<PokerTableGroupOptionType, string>
        {
            [PokerTableGroupOptionType.AllInOrFold] = "All-in or fold",
            [PokerTableGroupOptionType.Anonymous] = "Anonymous table",
            [PokerTableGroupOptionType.AllInCashout] = "All-in cashout",
            [PokerTableGroupOptionType.BadBeatJackpot] = "Bad beat jackpot",
            [PokerTableGroupOptionType.DisconnectionProtection] = "Disconnection protection",
            [PokerTableGroupOptionType.Password] = "Password"
        };

        protected readonly IMessenger messenger;
        private bool optionChecked;
        /// <summary>
        /// Options start enabled and visible but unchecked.
        /// </summary>
        private bool optionEnabled = true;
        private bool optionVisible = true;
        private string disabledOptionTooltip;
        private string optionCaption;
        private bool optionRequired;

        protected BasePokerTableGroupOptionViewModel(IMessenger messenger, PokerTableGroupOptionType optionType)
        {
            this.messenger = messenger;
            OptionType = optionType;
            optionCaption = Captions[optionType];
            // DocPage comes from the subclass and DocPageUrl from whoever shows the option. Both
            // are read only when the command runs, so DocPageUrl may be set after construction.
            OpenDocLinkCommand = new DelegateCommand(() => DocPage.Open(DocPageUrl));
            CheckOptionCommand = new DelegateCommand(() => OptionChecked = true, () => OptionEnabled && !IsReadOnly);
            // A required option can never be unchecked through this command. Setting OptionChecked
            // directly, as EnableOption does, bypasses this guard.
            UnCheckOptionCommand = new DelegateCommand(() => OptionChecked = false, () => !IsReadOnly && !OptionRequired);
        }

        public PokerTableGroupOptionType OptionType { get; }

        /// <summary>
        /// The server's documentation address, set by the window that shows the option.
        /// </summary>
        public WebDocPageUrl DocPageUrl { get; set; }

        public ICommand OpenDocLinkCommand { get; }

        public ICommand CheckOptionCommand { get; }

        public ICommand UnCheckOptionCommand { get; }

        public string OptionCaption
        {
            get => optionCaption;
            set => SetPropertyValue(ref optionCaption, value);
        }

        public bool OptionRequired
        {
            get => optionRequired;
            set => SetPropertyValue(ref optionRequired, value);
        }

        protected abstract WebDocPage DocPage { get; }

        public bool OptionChecked
        {
            get => optionChecked;
            set
            {
                // OnCheckOption runs only when SetPropertyValue reports a change, so setting the
                // same value twice notifies the subclass once.
                if (SetPropertyValue(ref optionChecked, value))
                {
                    OnCheckOption(value);
                }
            }
        }

        public bool OptionEnabled
        {
            get => optionEnabled;
            set => SetPropertyValue(ref optionEnabled, value);
        }

        public bool OptionVisible
        {
            get => optionVisible;
            set => SetPropertyValue(ref optionVisible, value);
        }

        public string DisabledOptionTooltip
        {
            get => disabledOptionTooltip;
            set => SetPropertyValue(ref disabledOptionTooltip, value);
        }

        /// <summary>
        /// A disabled option cannot be chosen and is unchecked.
        /// </summary>
        public void EnableOption(bool enabled)
        {
            // The flag is set first and the option is unchecked after it; enabling never checks
            // the option back.
            OptionEnabled = enabled;

            if (!enabled)
            {
                // This goes through the property, so OnCheckOption fires if the option was
                // checked. It ignores OptionRequired and IsReadOnly.
                OptionChecked = false;
            }
        }

        /// <summary>
        /// An existing table group keeps this option as it was created.
        /// </summary>
        public void SetEditMode(bool editMode)
        {
            // Edit mode works only through read-only, which blocks both commands but leaves direct
            // property sets working.
            IsReadOnly = editMode;
        }

        /// <summary>
        /// Called after the stored value changes, with the new value; the base does nothing here.
        /// </summary>
        protected virtual void OnCheckOption(bool optionChecked)
        {
        }

        /// <summary>
        /// A disabled state in the message also unchecks this option; an enabled one leaves it
        /// unchecked.
        /// </summary>
        protected void OnOptionEnabledChanged(OptionEnabledMessage message)
        {
            EnableOption(message.Enabled);
        }

        /// <summary>
        /// An option that rules this one out was checked: this one is unchecked.
        /// </summary>
        protected void OnOptionCheckedMessage(OptionCheckedMessage message)
        {
            // Only a checked rival has an effect. When the rival is unchecked, this option stays
            // unchecked until it is checked again.
            if (message.OptionChecked)
            {
                OptionChecked = false;
            }
        }
    }
}
