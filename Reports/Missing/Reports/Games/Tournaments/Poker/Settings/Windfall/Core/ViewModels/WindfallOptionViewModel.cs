/*
 * Base for one windfall option's checkbox. It tracks whether the game allows the option and which
 * excluding options are checked, and clears its own check whenever either makes it unavailable.
 * Init loads the state from a setting, the check commands change it, and Save either lets the
 * subclass write the option or has it reset the option. Subclasses supply the help page, the test
 * for whether a setting already uses the option, and the write and reset steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.CheckOption;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels
{
    /// <summary>
    /// One additional option of a windfall setting: it is offered while the game allows it and no
    /// option that excludes it is checked; Save writes it, or resets it when it is not in effect.
    /// </summary>
    internal abstract class WindfallOptionViewModel : BaseValidateViewModel, IOptionViewModel
    {
        /// <summary>
        /// Types of excluding-option messages that currently report a check. The option is enabled
        /// only while this set is empty.
        /// </summary>
        private readonly HashSet<Type> checkedExcluding = new HashSet<Type>();
        protected PokerWindfallSetting windfallSetting;
        protected PokerWindfallSettingBean bean;
        private bool optionChecked;
        private bool optionVisible = true;
        /// <summary>
        /// Starts true, so an option is allowed until an OptionEnabledMessage or the setter says
        /// otherwise.
        /// </summary>
        private bool optionAllowed = true;
        private string optionCaption;
        private bool optionRequired;
        private string disabledOptionTooltip;

        protected WindfallOptionViewModel(WindfallOptionType optionType)
        {
            OptionType = optionType;
            // The default arm covers ForcedShowdown and any other value.
            optionCaption = optionType switch
            {
                WindfallOptionType.Dealmaking => "Deal-making",
                WindfallOptionType.Flipout => "Flipout",
                _ => "Forced showdown"
            };
            // bean is assigned in Init, so the link works only after Init.
            OpenDocLinkCommand = new DelegateCommand(() => DocPage.Open(bean.WebDocPageUrl));
            // Checking needs the option to be enabled, while clearing is allowed whenever the
            // editor is not read-only, so a disabled check can still be removed.
            CheckOptionCommand = new DelegateCommand(() => OptionChecked = true, () => OptionEnabled && !IsReadOnly);
            UnCheckOptionCommand = new DelegateCommand(() => OptionChecked = false, () => !IsReadOnly);
        }

        public WindfallOptionType OptionType { get; }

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

        public string DisabledOptionTooltip
        {
            get => disabledOptionTooltip;
            set => SetPropertyValue(ref disabledOptionTooltip, value);
        }

        public bool OptionChecked
        {
            get => optionChecked;
            set
            {
                // OnCheckOption runs only on a real change; setting the same value again does
                // nothing.
                if (SetPropertyValue(ref optionChecked, value))
                {
                    OnCheckOption(value);
                }
            }
        }

        public bool OptionVisible
        {
            get => optionVisible;
            set => SetPropertyValue(ref optionVisible, value);
        }

        /// <summary>
        /// Setting it allows or forbids the option as the game does; it is enabled only while no
        /// option that excludes it is checked as well.
        /// </summary>
        public bool OptionEnabled
        {
            get => optionAllowed && checkedExcluding.Count == 0;
            set
            {
                // Always re-evaluates and raises a change, even when the value is the same.
                optionAllowed = value;
                UpdateEnabled();
            }
        }

        protected abstract WebDocPage DocPage { get; }

        public void Init(PokerWindfallSetting windfallSetting, PokerWindfallSettingBean bean)
        {
            this.windfallSetting = windfallSetting;
            this.bean = bean;
            if (CalcCheckOption(windfallSetting))
            {
                // The subclass loads its details before the check is set, so OnCheckOption sees
                // them.
                InitCheckedOption(windfallSetting);
                OptionChecked = true;
            }
        }

        public void Save(PokerWindfallSetting windfallSetting)
        {
            // A hidden, disabled or cleared option is reset in the setting rather than left with
            // its earlier value.
            if (OptionVisible && OptionEnabled && OptionChecked)
            {
                SaveInternal(windfallSetting);
            }
            else
            {
                Reset(windfallSetting);
            }
        }

        protected void Show(bool visible)
        {
            OptionVisible = visible;
        }

        protected void OnOptionEnabledMessage(OptionEnabledMessage message)
        {
            OptionEnabled = message.Enabled;
        }

        protected void OnOptionCheckedMessage(OptionCheckedMessage message)
        {
            if (message.OptionChecked)
            {
                // A set keeps one entry per message type: checking the same excluding option twice
                // adds it once, and one clear removes it.
                checkedExcluding.Add(message.GetType());
            }
            else
            {
                checkedExcluding.Remove(message.GetType());
            }

            UpdateEnabled();
        }

        protected virtual void InitCheckedOption(PokerWindfallSetting windfallSetting)
        {
        }

        protected abstract bool CalcCheckOption(PokerWindfallSetting windfallSetting);

        protected abstract void SaveInternal(PokerWindfallSetting windfallSetting);

        protected abstract void Reset(PokerWindfallSetting windfallSetting);

        protected virtual void OnCheckOption(bool optionChecked)
        {
        }

        private void UpdateEnabled()
        {
            if (!OptionEnabled)
            {
                // Losing availability clears the check, which runs OnCheckOption(false) if the
                // option was checked.
                OptionChecked = false;
            }

            RaisePropertyChanged(nameof(OptionEnabled));
        }
    }
}
