/*
 * Gathers a poker table group's additional options. It combines four child option view models (bad
 * beat jackpot, anonymous, disconnection and all-in cashout) with its own flag for anonymizing
 * tables to observers. SetPreset stores the default for that flag. Call it before SetSettings or
 * SetDefault, because the AnonymizeForObservers setter compares against that default. Results
 * leave through two paths: GetPokerTableAttributes builds the attribute list, and Save writes the
 * jackpot id and cashout fee into the setting. A GameMetaTypeChangedMessage subscription clears
 * two of the options when the game type switches from Chinese poker to poker.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.AllInCashout;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Anonymous;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.BBJ;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Disconnection;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Additional
{
    internal class OptionsViewModel : BasePokerTableGroupViewModel
    {
        private bool anonymizeForObservers;
        /// <summary>
        /// Holds the enum's default value until the first GameMetaTypeChangedMessage arrives.
        /// </summary>
        private GameMetaType previousGameMetaType;
        private bool anonymizeByDefault;
        private bool anonymizeIsDefault;

        public OptionsViewModel(IMessenger messenger,
            BadBeatJackpotAdditionalViewModel badBeatJackpotViewModel,
            AnonymousAdditionalViewModel anonymousViewModel,
            DisconnectionAdditionalViewModel disconnectionViewModel,
            AllInCashoutAdditionalViewModel allInCashoutViewModel)
        {
            BadBeatJackpotViewModel = badBeatJackpotViewModel;
            AnonymousViewModel = anonymousViewModel;
            DisconnectionViewModel = disconnectionViewModel;
            AllInCashoutViewModel = allInCashoutViewModel;

            messenger.Register<GameMetaTypeChangedMessage>(this, OnGameMetaTypeChangedMessage);

            ChangeAnonymizationCommand = new DelegateCommand(ChangeAnonymization);
        }

        private void OnGameMetaTypeChangedMessage(GameMetaTypeChangedMessage obj)
        {
            // Only the ChinesePoker to Poker transition clears the anonymous and disconnection
            // checks; every other transition leaves them as they are.
            if (previousGameMetaType == GameMetaType.ChinesePoker && obj.GameMetaType == GameMetaType.Poker)
            {
                AnonymousViewModel.OptionChecked = false;
                DisconnectionViewModel.OptionChecked = false;
            }

            // Updated on every message, so the next comparison sees the most recent type.
            previousGameMetaType = obj.GameMetaType;
        }

        public bool AnonymizeForObservers
        {
            get
            {
                return anonymizeForObservers;
            }

            private set
            {
                SetPropertyValue(ref anonymizeForObservers, value);
                // Recomputed on every assignment. For example, with a default of true, setting
                // false makes AnonymizeIsDefault false, and toggling back makes it true.
                AnonymizeIsDefault = anonymizeForObservers == anonymizeByDefault;
            }
        }

        public bool AnonymizeIsDefault
        {
            get => anonymizeIsDefault;
            private set => SetPropertyValue(ref anonymizeIsDefault, value);
        }

        public DelegateCommand ChangeAnonymizationCommand { get; }

        public BadBeatJackpotAdditionalViewModel BadBeatJackpotViewModel { get; }

        public AnonymousAdditionalViewModel AnonymousViewModel { get; }

        public DisconnectionAdditionalViewModel DisconnectionViewModel { get; }

        public AllInCashoutAdditionalViewModel AllInCashoutViewModel { get; }

        public override void SetPreset(PokerTableGroupPresets presets)
        {
            // Only stores the default. AnonymizeIsDefault is not recomputed until
            // AnonymizeForObservers is next assigned.
            anonymizeByDefault = presets.AnonymizeForObservers;
        }

        public override void SetSettings(PokerTableGroupSetting pokerTableGroupSetting)
        {
            IReadOnlyList<PokerTableAttribute> pokerTableAttributes = pokerTableGroupSetting.PokerTableAttributes;

            // If neither observer attribute is present, AnonymizeForObservers keeps its current
            // value. If both are present, RevealedForObserver wins because it is checked second.
            if (pokerTableAttributes.Contains(PokerTableAttribute.AnonymousForObserver))
            {
                AnonymizeForObservers = true;
            }

            if (pokerTableAttributes.Contains(PokerTableAttribute.RevealedForObserver))
            {
                AnonymizeForObservers = false;
            }

            // The jackpot option is checked exactly when the setting carries a jackpot id.
            BadBeatJackpotViewModel.OptionChecked = pokerTableGroupSetting.JackpotId != null;
            BadBeatJackpotViewModel.SetJackpotId(pokerTableGroupSetting.JackpotId);

            AnonymousViewModel.OptionChecked = pokerTableAttributes.Contains(PokerTableAttribute.Anonymous);

            DisconnectionViewModel.OptionChecked = pokerTableAttributes.Contains(PokerTableAttribute.DisconnectionProtection);

            AllInCashoutViewModel.OptionChecked = pokerTableAttributes.Contains(PokerTableAttribute.AllInCashout);
            AllInCashoutViewModel.SetAllInCashoutFee(pokerTableGroupSetting.AllInCashoutFee);
        }

        public override void SetDefault()
        {
            // Resetting to the preset value makes AnonymizeIsDefault true through the setter.
            AnonymizeForObservers = anonymizeByDefault;

            BadBeatJackpotViewModel.EnableOption(true);
            AnonymousViewModel.EnableOption(true);
            DisconnectionViewModel.EnableOption(true);
            AllInCashoutViewModel.EnableOption(true);
        }

        public override void SetEditMode()
        {
            BadBeatJackpotViewModel.SetEditMode(true);
            AnonymousViewModel.SetEditMode(true);
            AllInCashoutViewModel.SetEditMode(true);
        }

        public override void SetViewMode()
        {
            // Read-only is pushed down to the nested jackpot selection view model as well as to
            // each option.
            IsReadOnly = true;
            BadBeatJackpotViewModel.BadBeatJackpotSingleSelectionViewModel.IsReadOnly = true;
            BadBeatJackpotViewModel.IsReadOnly = true;
            AnonymousViewModel.IsReadOnly = true;
            DisconnectionViewModel.IsReadOnly = true;
            AllInCashoutViewModel.IsReadOnly = true;
        }

        public IReadOnlyList<PokerTableAttribute> GetPokerTableAttributes()
        {
            List<PokerTableAttribute> selectedOptions = new List<PokerTableAttribute>();

            // Anonymous takes precedence, and no observer attribute is written with it. Otherwise
            // an observer attribute is written only when the flag differs from the preset. For
            // example, with a default of false and a flag of true, AnonymousForObserver is added.
            if (AnonymousViewModel.OptionChecked)
            {
                selectedOptions.Add(PokerTableAttribute.Anonymous);
            }
            else if (!AnonymizeIsDefault)
            {
                selectedOptions.Add(AnonymizeForObservers ? PokerTableAttribute.AnonymousForObserver : PokerTableAttribute.RevealedForObserver);
            }

            if (DisconnectionViewModel.OptionChecked)
            {
                selectedOptions.Add(PokerTableAttribute.DisconnectionProtection);
            }

            if (AllInCashoutViewModel.OptionChecked)
            {
                selectedOptions.Add(PokerTableAttribute.AllInCashout);
            }

            return selectedOptions;
        }

        public override void Save(PokerTableGroupSetting pokerTableGroupSetting)
        {
            // An unchecked jackpot option saves null whatever key is selected.
            pokerTableGroupSetting.JackpotId = BadBeatJackpotViewModel.OptionChecked ? BadBeatJackpotViewModel.BadBeatJackpotSingleSelectionViewModel.SelectedKey : null;
            // The fee is saved whether or not the all-in cashout option is checked.
            pokerTableGroupSetting.AllInCashoutFee = AllInCashoutViewModel.AllInCashoutFee;
        }

        private void ChangeAnonymization()
        {
            // Toggles through the property setter so AnonymizeIsDefault and change notification
            // follow.
            AnonymizeForObservers = !AnonymizeForObservers;
        }
    }
}
