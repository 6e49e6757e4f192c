/*
 * Adds the password option to a poker table group. The option view model owns a password editor,
 * and validation passes when the base checks pass and either the option is unchecked or the
 * password is not empty.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Password
{
    /// <summary>
    /// Players need a password to sit at the tables; a checked option needs one.
    /// </summary>
    internal class PasswordAdditionalViewModel : BasePokerTableGroupOptionViewModel
    {
        public PasswordAdditionalViewModel(IMessenger messenger)
            : base(messenger, PokerTableGroupOptionType.Password)
        {
        }

        /// <summary>
        /// Created once with the option and kept for its lifetime, so a typed password survives
        /// unchecking and checking again.
        /// </summary>
        public PasswordEditViewModel PasswordEditViewModel { get; } = new PasswordEditViewModel();

        protected override WebDocPage DocPage => WebDocPages.DOCS_URL_POKER_TABLE_ADDITIONAL_OPTIONS;

        public override bool Validate()
        {
            // When the option is unchecked, the password is not validated, so an empty one is
            // accepted.
            return base.Validate() && (!OptionChecked || PasswordEditViewModel.Validate());
        }
    }

    internal class PasswordEditViewModel : BaseValidateViewModel
    {
        private string password;

        public string Password
        {
            get => password;
            set => SetPropertyValue(ref password, value);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Null and whitespace-only both count as empty; no other rule, such as length, is
            // applied.
            if (propertyName == nameof(Password) && string.IsNullOrWhiteSpace(Password))
            {
                yield return new ValidationError(Resources.VALUE_CANT_BE_EMPTY);
            }
        }
    }
}
