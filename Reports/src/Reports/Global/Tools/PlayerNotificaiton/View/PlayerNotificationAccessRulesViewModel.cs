/*
 * Adds a notification-specific warning on top of the shared single access-rule selection. It
 * listens on the messenger for PlayerNotificationTypeChangedMessage and keeps the latest selected
 * types. Whenever they change it re-validates SelectedItem, so the warning appears or disappears
 * as channels are ticked. The owning view model calls SetCanValidate to switch validation off when
 * the rule filter is not the active audience.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class PlayerNotificationAccessRulesViewModel : AccessRuleSingleSelectionViewModel
    {
        private IReadOnlyList<PlayerNotificationType> selectedNotificationTypes;
        /// <summary>
        /// When false, ValidateProperty yields nothing at all, base errors included.
        /// </summary>
        private bool canValidate;

        public PlayerNotificationAccessRulesViewModel(AccessRuleNavigationService accessRuleNavigationService, IMessenger messenger) : base(accessRuleNavigationService, messenger)
        {
            messenger.Register<PlayerNotificationTypeChangedMessage>(this, OnPlayerNotificationTypeChanged);
            canValidate = true;
            selectedNotificationTypes = new List<PlayerNotificationType>();
        }

        private void OnPlayerNotificationTypeChanged(PlayerNotificationTypeChangedMessage message)
        {
            selectedNotificationTypes = message.SelectedPlayerNotificationTypes;
            Validate(nameof(SelectedItem));
        }

        public void SetCanValidate(bool canValidate)
        {
            this.canValidate = canValidate;
        }

        /// <summary>
        /// This is an iterator, so canValidate and the selected types are read only when the errors
        /// are enumerated. The warning is added only when validating SelectedItem, a push channel
        /// or SMS is selected, and the chosen rule is user-session dependent. For example, types
        /// [PushIos, SmsMessage] with such a rule give a message ending in "push notifications and
        /// SMS", while [PushAndroid] alone gives it without " and SMS".
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (!canValidate)
            {
                yield break;
            }
            
            var errors = base.ValidateProperty(propertyName);
            foreach (var error in errors)
            {
                yield return error;
            }
            
            if (propertyName != nameof(SelectedItem))
            {
                yield break;
            }

            PlayerNotificationType[] invalidTypes =
            {
                PlayerNotificationType.PushIos,
                PlayerNotificationType.PushAndroid,
                PlayerNotificationType.PushWeb,
                PlayerNotificationType.SmsMessage,
            };

            if (selectedNotificationTypes.Any(item => invalidTypes.Contains(item)) == false)
            {
                yield break;
            }

            var rule = SelectedItem;
            if (rule == null || !rule.UserSessionDependent)
            {
                yield break;
            }
            
            string smsMessage = selectedNotificationTypes.Contains(PlayerNotificationType.SmsMessage) ? " and SMS" : string.Empty;
            string errorMessage = "Rule contains conditions on player IP, GeoIP or Operating system.\n" +
                          "These conditions are not applicable for push notifications" + smsMessage + ", they will always return 'false'.";
            yield return new ValidationError(ErrorType.Warning, errorMessage);
        }
    }
}
