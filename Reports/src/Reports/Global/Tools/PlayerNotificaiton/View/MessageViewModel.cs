/*
 * Edits one language's notification message: its text, an optional link name and target, and SMS
 * character and part counts. The view model subscribes on the messenger to changes in the selected
 * notification types. On each change it recomputes which link fields are enabled and whether the
 * link name needs an error or a warning. MessageContentViewModel creates one instance per
 * language, loads it through SetMessageSettings, and reads it back through MessageText and
 * GetMessageSettings. Validation requires message text and checks the link name against the
 * selected types and the chosen link target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal partial class MessageViewModel : LocalizedContentViewModel
    {
        /// <summary>
        /// Stays null until the first PlayerNotificationTypeChangedMessage arrives.
        /// </summary>
        private IReadOnlyList<PlayerNotificationType> selectedNotificationTypes;
        private string messageText;
        private string linkName;
        private int smsCount;
        private bool smsMessageTypeIsEnabled;
        private int charsCount;
        private string templateId;
        /// <summary>
        /// Cached by LinkFieldsEnable and read later by ValidateProperty when it chooses the
        /// warning.
        /// </summary>
        private bool pushOrSmsTypesSelected;
        private bool linkTextEnable;
        private bool linkEnable;
        private bool hasLinkTextErrorOrWarning;

        public MessageViewModel(DevExpress.Mvvm.IMessenger messenger, InternalLinkViewModelFactory internalLinkViewModelFactory, SessionContext context) : base(false)
        {
            InternalLinksSelectionViewModel = new InternalLinksSelectionViewModel(internalLinkViewModelFactory);

            // Updates to the selected types arrive only through this registration, not through a
            // direct call.
            messenger.Register<PlayerNotificationTypeChangedMessage>(this, OnSelectedMessageTypeChanged);

            SmsMessageTypeIsEnabled = false;

            // The template id field is offered when either SMS provider feature is present.
            SmsTemplateIdFeatureEnabled = context.Features.Contains(FeatureKeys.SMS_PROVIDER_MSG91) || context.Features.Contains(FeatureKeys.SMS_PROVIDER_TEST_PROVIDER);
        }

        public InternalLinksSelectionViewModel InternalLinksSelectionViewModel { get; }

        public string MessageText
        {
            get => messageText;
            set
            {
                // Fill state and counts are recomputed only when the text actually changes.
                if (SetPropertyValue(ref messageText, value))
                {
                    OnMessageTextChanged();
                }
            }
        }

        public string LinkName
        {
            get => linkName;
            set
            {
                // An unchanged value returns early, so fill state and link-field rules are not
                // recomputed.
                if (!SetPropertyValue(ref linkName, value))
                {
                    return;
                }

                IsTabFilled();
                LinkFieldsEnable();
            }
        }
        
        public bool LinkTextEnable
        {
            get => linkTextEnable;
            set => SetPropertyValue(ref linkTextEnable, value);
        }

        public bool HasLinkTextErrorOrWarning
        {
            get => hasLinkTextErrorOrWarning;
            set => SetPropertyValue(ref hasLinkTextErrorOrWarning, value);
        }

        public bool LinkEnable
        {
            get => linkEnable;
            set => SetPropertyValue(ref linkEnable, value);
        }

        /// <summary>
        /// Characters per SMS part: 160 when IsDefault is true, otherwise 70.
        /// </summary>
        public int MaxCharsCount => IsDefault ? 160 : 70;

        public int CharsCount
        {
            get => charsCount;
            set => SetPropertyValue(ref charsCount, value);
        }

        public int SmsCount
        {
            get => smsCount;
            set => SetPropertyValue(ref smsCount, value);
        }

        public bool SmsMessageTypeIsEnabled
        {
            get => smsMessageTypeIsEnabled;
            set => SetPropertyValue(ref smsMessageTypeIsEnabled, value);
        }

        public bool SmsTemplateIdFeatureEnabled { get; }

        public string TemplateId
        {
            get => templateId;
            set => SetPropertyValue(ref templateId, value);
        }

        public void Init(IReadOnlyCollection<InternalLinkType> linkTypes)
        {
            InternalLinksSelectionViewModel.Init(linkTypes);
        }

        public void SetMessageSettings(string messageText, InternalLink internalLink)
        {
            MessageText = messageText;

            // With no link, only the text is loaded, and any earlier link name and selection are
            // left as they were.
            if (internalLink == null)
            {
                return;
            }

            // The link name is copied only when HasNotificationType reports Tables or MainLobby.
            // The link target is set in either case.
            var isChosenPushOrSms = HasNotificationType(PlayerNotificationType.Tables, PlayerNotificationType.MainLobby);
            if (isChosenPushOrSms)
            {
                LinkName = internalLink.Name;
            }

            InternalLinksSelectionViewModel.SetInternalLink(internalLink);
        }

        public void SetData(InternalLinksData internalLinksData)
        {
            InternalLinksSelectionViewModel.SetData(internalLinksData);
        }

        public override void SetCanValidate(bool canValidate)
        {
            // The link selector gets the flag before the base class does.
            InternalLinksSelectionViewModel.SetCanValidate(canValidate);

            base.SetCanValidate(canValidate);
        }

        private void OnMessageTextChanged()
        {
            IsTabFilled();

            // A null text counts as 0 characters and 0 SMS parts.
            CharsCount = (MessageText ?? string.Empty).Length;
            // Rounds up to whole SMS parts. For example, 161 characters at 160 per part gives 2,
            // and 140 characters at 70 per part gives 2.
            SmsCount = (int)Math.Ceiling((decimal)CharsCount / MaxCharsCount);
        }

        private void IsTabFilled()
        {
            // The tab counts as filled when either the text or the link name is non-empty.
            IsFilled = !string.IsNullOrEmpty(MessageText) || !string.IsNullOrEmpty(LinkName);
        }

        private void OnSelectedMessageTypeChanged(PlayerNotificationTypeChangedMessage message)
        {
            selectedNotificationTypes = message.SelectedPlayerNotificationTypes;
            SmsMessageTypeIsEnabled = HasNotificationType(PlayerNotificationType.SmsMessage);

            LinkFieldsEnable();
        }

        private void LinkFieldsEnable()
        {
            // The link is enabled unless SMS is the only type selected. SMS alone disables it, SMS
            // plus a push type enables it. Before any message, the null count compares as false,
            // so the result rests on the SMS flag.
            LinkEnable = (selectedNotificationTypes?.Count > 1) || !SmsMessageTypeIsEnabled;
            LinkTextEnable = HasNotificationType(PlayerNotificationType.Tables, PlayerNotificationType.MainLobby);

            pushOrSmsTypesSelected = SmsMessageTypeIsEnabled || HasNotificationType(PlayerNotificationType.PushIos, PlayerNotificationType.PushAndroid, PlayerNotificationType.PushWeb);
            // Since && binds tighter than ||, this flags either an empty name with a filled
            // target, or a name entered while push or SMS types are selected.
            HasLinkTextErrorOrWarning = string.IsNullOrEmpty(LinkName) && IsFilledTarget() || !string.IsNullOrEmpty(LinkName) && pushOrSmsTypesSelected;
            
            // Runs ValidateProperty for the flag so that the error or warning text is shown or
            // cleared.
            Validate(nameof(HasLinkTextErrorOrWarning));
        }

        /// <summary>
        /// Reports whether the selected link has a target: a tournament id, a tournament-setting id
        /// or a non-empty URL. Any other link kind counts as unfilled.
        /// </summary>
        private bool IsFilledTarget()
        {
            var internalLink = InternalLinksSelectionViewModel.SelectedInternalLinkViewModel.GetLink();
            switch (internalLink)
            {
                case TournamentInternalLink tournament:
                    return tournament.TournamentId is not null;
                case TournamentSettingInternalLink tournamentSetting:
                    return tournamentSetting.TournamentSettingId is not null;
                case UrlInternalLink url:
                    return !string.IsNullOrEmpty(url.Url);
                default:
                    return false;
            }
        }

        public InternalLink GetMessageSettings()
        {
            // Disabled links yield no link at all, even when a target was selected.
            if (!LinkEnable)
            {
                return null;
            }

            var internalLink = InternalLinksSelectionViewModel.SelectedInternalLinkViewModel.GetLink();

            // The link's own Name is replaced only by a non-empty LinkName.
            if (!string.IsNullOrEmpty(LinkName))
            {
                internalLink.Name = LinkName;
            }

            return internalLink;
        }

        public override void SetReadonly(bool isReadonly)
        {
            base.SetReadonly(isReadonly);

            InternalLinksSelectionViewModel.IsReadOnly = isReadonly;
            
            // Leaving read-only enables both link fields whatever types are selected, until
            // LinkFieldsEnable runs again.
            LinkEnable = !isReadonly;
            LinkTextEnable = !isReadonly;
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A pending link-name error or warning is still validated while CanValidate is false.
            if (!CanValidate && !HasLinkTextErrorOrWarning)
            {
                yield break;
            }

            if (propertyName == nameof(MessageText) && string.IsNullOrEmpty(MessageText))
            {
                yield return new ValidationError("Message text should present at least for one language");
            }

            if (propertyName == nameof(HasLinkTextErrorOrWarning))
            {
                if (!LinkTextEnable)
                {
                    yield break;
                }

                if (string.IsNullOrEmpty(LinkName))
                {
                    // Validation reassigns the flag, so a target that has been cleared removes the
                    // error.
                    HasLinkTextErrorOrWarning = IsFilledTarget();
                    if (HasLinkTextErrorOrWarning)
                    {
                        yield return new ValidationError("Please enter link name");
                    }
                }
                else if (pushOrSmsTypesSelected)
                {
                    // For example, with SMS selected the warning reads "Link text will not be
                    // displayed for Push messages and SMS".
                    var smsText = SmsMessageTypeIsEnabled ? " and SMS" : string.Empty;
                    yield return new ValidationError(ErrorType.Warning, $"Link text will not be displayed for Push messages{smsText}");
                }
            }
        }
    }
}
