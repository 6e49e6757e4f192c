using Com.Torsatra.ServiceManager.Helpers;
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

        AllInCashout
    }

    /// <summary>
    /// An additional option of a poker table group: checked or not, offered or not (a disabled
    /// option is unchecked and shows its tooltip), with its help page.
    /// </summary>
    internal abstract class BasePokerTableGroupOptionViewModel : BaseValidateViewModel
    {
        protected readonly IMessenger messenger;
        private bool optionChecked;
        private bool optionEnabled = true;
        private bool optionVisible = true;
        private string disabledOptionTooltip;

        protected BasePokerTableGroupOptionViewModel(IMessenger messenger, PokerTableGroupOptionType optionType)
        {
            this.messenger = messenger;
            OptionType = optionType;
        }

        public PokerTableGroupOptionType OptionType { get; }

        protected abstract WebDocPage DocPage { get; }

        public bool OptionChecked
        {
            get => optionChecked;
            set
            {
                if (SetPropertyValue(ref optionChecked, value))
                {
                    OnCheckOption(value);
                }
            }
        }

        public bool OptionEnabled
        {
            get => optionEnabled;
            private set => SetPropertyValue(ref optionEnabled, value);
        }

        public bool OptionVisible
        {
            get => optionVisible;
            set => SetPropertyValue(ref optionVisible, value);
        }

        public string DisabledOptionTooltip
        {
            get => disabledOptionTooltip;
            protected set => SetPropertyValue(ref disabledOptionTooltip, value);
        }

        protected virtual void OnCheckOption(bool optionChecked)
        {
        }

        protected void OnOptionEnabledChanged(OptionEnabledMessage message)
        {
            OptionEnabled = message.Enabled;

            if (!message.Enabled)
            {
                OptionChecked = false;
            }
        }

        /// <summary>
        /// An option that rules this one out was checked: this one is unchecked.
        /// </summary>
        protected void OnOptionCheckedMessage(OptionCheckedMessage message)
        {
            if (message.OptionChecked)
            {
                OptionChecked = false;
            }
        }
    }
}
