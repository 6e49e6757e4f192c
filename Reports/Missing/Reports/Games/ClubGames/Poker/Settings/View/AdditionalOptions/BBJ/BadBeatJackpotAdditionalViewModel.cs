/*
 * Builds the bad beat jackpot option of a poker table group and the list it picks a jackpot from.
 * The option view model holds a single-selection view model built from a dictionary of jackpot ids
 * and names. SetJackpotId sets the chosen id from outside. Validate passes when the base checks
 * pass and either the option is unchecked or the chosen id is one of the listed ones.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.BBJ
{
    /// <summary>
    /// The table group plays for a bad beat jackpot; a checked option needs a jackpot chosen.
    /// </summary>
    internal class BadBeatJackpotAdditionalViewModel : BasePokerTableGroupOptionViewModel
    {
        public BadBeatJackpotAdditionalViewModel(IMessenger messenger, BadBeatJackpotSingleSelectionViewModel badBeatJackpotSingleSelectionViewModel)
            : base(messenger, PokerTableGroupOptionType.BadBeatJackpot)
        {
            BadBeatJackpotSingleSelectionViewModel = badBeatJackpotSingleSelectionViewModel;
        }

        public BadBeatJackpotSingleSelectionViewModel BadBeatJackpotSingleSelectionViewModel { get; }

        protected override WebDocPage DocPage => WebDocPages.DOCS_URL_POKER_TABLE_ADDITIONAL_OPTIONS;

        public void SetJackpotId(BLBaseGUID jackpotId)
        {
            BadBeatJackpotSingleSelectionViewModel.SelectedKey = jackpotId;
        }

        public override bool Validate()
        {
            // This short-circuits: when the option is unchecked, the jackpot is not validated at
            // all, so a stale selection does not fail validation.
            return base.Validate() && (!OptionChecked || BadBeatJackpotSingleSelectionViewModel.Validate());
        }
    }

    /// <summary>
    /// Picks one of the server's bad beat jackpots by its id.
    /// </summary>
    internal class BadBeatJackpotSingleSelectionViewModel : BaseValidateViewModel
    {
        private BLBaseGUID selectedKey;

        public BadBeatJackpotSingleSelectionViewModel(IReadOnlyDictionary<BLBaseGUID, string> jackpots)
        {
            // Each dictionary entry becomes one item made from its key and name, in the
            // dictionary's own enumeration order.
            Items = jackpots.Select(pair => new GuidItemViewModel(pair.Key, pair.Value, true, true)).ToList();
        }

        public IReadOnlyList<GuidItemViewModel> Items { get; }

        public BLBaseGUID SelectedKey
        {
            get => selectedKey;
            set => SetPropertyValue(ref selectedKey, value);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Fails when no listed key equals the selection, such as an id no longer offered. With
            // an empty jackpot list, All is true, so every selection fails.
            if (propertyName == nameof(SelectedKey) && Items.All(item => !item.Key.Equals(SelectedKey)))
            {
                yield return new ValidationError("Select a jackpot.");
            }
        }
    }
}
