/*
 * Backs the registration settings editor: it copies a RegistrationSettingsBean's settings into
 * bindable properties when the bean signals loading, lets the user change them and edit SMS and
 * prompt texts in separate windows, and writes everything back to bean.RegistrationSettings before
 * calling bean.Save. The bean's OnLoad event drives Init on the UI dispatcher. IsLoading stays
 * true from construction until Init finishes, which keeps OnEmailSettingsChanged from overwriting
 * the email field's statuses during the initial copy. Profile field view models share one
 * Messenger so phone field status changes revalidate phone verification, and ValidateProperty
 * reports avatar pack and phone verification problems.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View {
    /// <summary>
    /// The feature flags copied from the bean in the constructor decide which settings Init reads
    /// and Save writes, so the stored values of a disabled feature are left as they were.
    /// </summary>
    internal class RegistrationSettingsViewModel : AsyncSaveViewModel {
        /// <summary>
        /// Both the source and the sink of all settings: RegistrationSettings is read in Init and
        /// changed in place by Save and by the edit windows' Saved handlers.
        /// </summary>
        private readonly RegistrationSettingsBean bean;

        private string faces;
        private ObservableCollection<ProfileFieldViewModel> profileFieldViewModelList;
        /// <summary>
        /// Assigned in Init from ProfileFieldViewModelList. It is null before Init or when no email
        /// field exists, and OnEmailSettingsChanged returns early in that case.
        /// </summary>
        private EmailFieldViewModel emailFieldViewModel;
        /// <summary>
        /// Null when no phone field exists, in which case ValidatePhoneVerification still checks
        /// the SMS messages but skips the Registration/Profile requirement warning.
        /// </summary>
        private PhoneFieldViewModel phoneFieldViewModel;

        private bool isEmailVerificationEnabled;
        private bool isRequiredOnRegistration;
        private bool isPhoneVerificationEnabled;
        private bool isSsnVerificationEnabled;
        private bool isAddressVerificationEnabled;

        private BLBaseGUID passwordStrength;
        private int minPasswordLength;

        private bool setRandomAvatar;
        private ObservableCollection<AvatarPackViewModel> avatarPackList;
        private IReadOnlyList<AvatarPackViewModel> randomAvatarPacks;
        private string avatarPacksTooltip;

        /// <summary>
        /// Only wires commands and subscriptions; the setting values arrive later through Init once
        /// the bean raises OnLoad.
        /// </summary>
        public RegistrationSettingsViewModel(RegistrationSettingsBean bean) {
            this.bean = bean;
            this.EmailNotificationFeatureEnabled = bean.EmailNotificationFeatureEnabled;
            this.SmsNotificationFeatureEnabled = bean.SmsNotificationFeatureEnabled;
            this.SsnFeatureEnabled = bean.SsnFeatureEnabled;
            this.AvatarFeatureEnabled = bean.AvatarFeatureEnabled;

            // Each docs command opens its WebDocPages entry, passing bean.WebDocPageUrl.
            OpenEmailDocsCommand = new DelegateCommand(() => { WebDocPages.DOCS_URL_TBD_LINK_154086_2.Open(bean.WebDocPageUrl); });
            OpenPhoneDocsCommand = new DelegateCommand(() => { WebDocPages.DOCS_URL_TBD_LINK_154086_3.Open(bean.WebDocPageUrl); });
            OpenSsnDocsCommand = new DelegateCommand(() => { WebDocPages.DOCS_URL_TBD_LINK_154086_4.Open(bean.WebDocPageUrl); });
            OpenAddressDocsCommand = new DelegateCommand(() => { WebDocPages.DOCS_URL_TBD_LINK_154086_5.Open(bean.WebDocPageUrl); });
            OpenAvatarDocsCommand = new DelegateCommand(() => { WebDocPages.DOCS_URL_TBD_LINK_154086_6.Open(bean.WebDocPageUrl); });

            // Both email template commands hand a template id from bean.Options to
            // bean.EditTemplate; no state of this view model changes.
            EditNewPlayerEmailTemplateCommand = new DelegateCommand(() => {
                bean.EditTemplate(bean.Options.PlayerEmailConfirmationNewPlayerTemplateId);
            });
            EditExistingPlayerEmailTemplateCommand = new DelegateCommand(() => {
                bean.EditTemplate(bean.Options.PlayerEmailConfirmationExistingPlayerTemplateId);
            });

            EditNewPlayerSmsMessageCommand = new DelegateCommand(EditNewPlayerSmsMessage);
            EditExistingPlayerSmsMessageCommand = new DelegateCommand(EditExistingPlayerSmsMessage);

            EditSsnPromptMessageCommand = new DelegateCommand(EditSsnPromptMessage);

            EditAddressPromptMessageCommand = new DelegateCommand(EditAddressPromptMessage);

            this.PasswordStrengthList = ComboUtils.GetGuidItemViewModels(bean.PasswordStrengthThreshold);

            // Raised here and cleared at the end of Init, so property setters run by Init can tell
            // an initial copy from a user edit.
            IsLoading = true;

            // Init depends on this subscription: nothing fills the properties until the bean
            // reports a load.
            bean.OnLoad += OnLoad;
            bean.OnSave += OnSave;
        }

        public bool EmailNotificationFeatureEnabled { get; }
        public bool SmsNotificationFeatureEnabled { get; }
        public bool SsnFeatureEnabled { get; set; }
        public bool AvatarFeatureEnabled { get; }

        public string Faces {
            get => faces;
            private set => SetPropertyValue(ref faces, value);
        }

        public ObservableCollection<ProfileFieldViewModel> ProfileFieldViewModelList {
            get => profileFieldViewModelList;
            set => SetPropertyValue(ref profileFieldViewModelList, value);
        }

        //Email

        public bool IsEmailVerificationEnabled {
            get => isEmailVerificationEnabled;
            set {
                // OnEmailSettingsChanged runs only when SetPropertyValue reports a change, so
                // assigning the same value again leaves the email field alone.
                if (SetPropertyValue(ref isEmailVerificationEnabled, value)) {
                    OnEmailSettingsChanged();
                }
            }
        }

        public bool IsRequiredOnRegistration {
            get => isRequiredOnRegistration;
            set {
                if (SetPropertyValue(ref isRequiredOnRegistration, value)) {
                    OnEmailSettingsChanged();
                }
            }
        }

        public ICommand OpenEmailDocsCommand { get; }
        public ICommand EditNewPlayerEmailTemplateCommand { get; }
        public ICommand EditExistingPlayerEmailTemplateCommand { get; }

        //Phone

        public bool IsPhoneVerificationEnabled {
            get => isPhoneVerificationEnabled;
            set => SetPropertyValue(ref isPhoneVerificationEnabled, value);
        }

        public ICommand OpenPhoneDocsCommand { get; }

        public ICommand EditNewPlayerSmsMessageCommand { get; }
        public ICommand EditExistingPlayerSmsMessageCommand { get; }

        //SSN

        public bool IsSsnVerificationEnabled {
            get => isSsnVerificationEnabled;
            set => SetPropertyValue(ref isSsnVerificationEnabled, value);
        }

        public ICommand OpenSsnDocsCommand { get; }

        public ICommand EditSsnPromptMessageCommand { get; }

        //Address

        public bool IsAddressVerificationEnabled {
            get => isAddressVerificationEnabled;
            set => SetPropertyValue(ref isAddressVerificationEnabled, value);
        }

        public ICommand OpenAddressDocsCommand { get; }

        public ICommand EditAddressPromptMessageCommand { get; }

        //Password

        public ObservableCollection<GuidItemViewModel> PasswordStrengthList { get; }

        public BLBaseGUID PasswordStrength {
            get => passwordStrength;
            set => SetPropertyValue(ref passwordStrength, value);
        }

        public int MinPasswordLength {
            get => minPasswordLength;
            set => SetPropertyValue(ref minPasswordLength, value);
        }

        //Avatars

        public bool SetRandomAvatar {
            get => setRandomAvatar;
            set {
                // RandomAvatarPacks is revalidated because its rule depends on this flag:
                // switching it off removes the empty-list error and the pack warnings.
                if (SetPropertyValue(ref setRandomAvatar, value)) {
                    Validate(nameof(RandomAvatarPacks));
                }
            }
        }

        public ICommand OpenAvatarDocsCommand { get; }

        public ObservableCollection<AvatarPackViewModel> AvatarPackList {
            get => avatarPackList;
            set => SetPropertyValue(ref avatarPackList, value);
        }

        public IReadOnlyList<AvatarPackViewModel> RandomAvatarPacks {
            get => randomAvatarPacks;
            set {
                SetPropertyValue(ref randomAvatarPacks, value);
                // The tooltip is recomputed on every assignment, whether or not SetPropertyValue
                // saw a change, so it always matches the packs just assigned.
                AvatarPacksTooltip = FormatAvatarPacksTooltip(value);
            }
        }

        public string AvatarPacksTooltip {
            get => avatarPacksTooltip;
            private set => SetPropertyValue(ref avatarPacksTooltip, value);
        }

        /// <summary>
        /// Keeps the email field in step with the two email checkboxes. The required flag is always
        /// pushed to the field, but field statuses are forced only after loading, so values
        /// restored from settings survive Init.
        /// </summary>
        private void OnEmailSettingsChanged() {
            if (emailFieldViewModel == null) {
                return;
            }

            // Email counts as required only when both boxes are ticked; for example, verification
            // on and required off gives false.
            var required = IsEmailVerificationEnabled && IsRequiredOnRegistration;
            emailFieldViewModel.SetRequiredOnRegistration(required);

            if (IsLoading) {
                return;
            }

            // Only switching to required forces statuses. Leaving the required state keeps
            // whatever statuses the field currently has.
            if (required) {
                emailFieldViewModel.RegistrationStatus = FieldStatus.Required;
                emailFieldViewModel.ProfileStatus = FieldStatus.NotEditable;
            }
        }

        private void OnLoad(bool isLoaded) {
            // The load event can arrive off the UI thread, and Init creates observable collections
            // and bound values, so it is marshalled to the dispatcher and waited on.
            Application.Current.Dispatcher.Invoke(() => Init(isLoaded));
        }

        private void Init(bool isLoaded) {
            // A failed load closes the editor without touching any property, and IsLoading stays
            // set.
            if (!isLoaded) {
                Close();
                return;
            }

            var settings = bean.RegistrationSettings;
            Faces = settings.Faces;

            // One messenger is shared by every profile field view model created below, so a phone
            // field status change reaches this registration and revalidates phone verification.
            var messenger = new Messenger();

            messenger.Register<PhoneFieldStatusChangedMessage>(this,
                _ => { Validate(nameof(IsPhoneVerificationEnabled)); });

            var profileFieldViewModelFactory = new ProfileFieldViewModelFactory(bean);

            ProfileFieldViewModelList =
                new ObservableCollection<ProfileFieldViewModel>(profileFieldViewModelFactory.Create(
                    settings.RegistrationFields,
                    messenger));

            // SingleOrDefault yields null when no field of that type exists and throws when there
            // is more than one.
            emailFieldViewModel = ProfileFieldViewModelList.OfType<EmailFieldViewModel>().SingleOrDefault();
            phoneFieldViewModel = ProfileFieldViewModelList.OfType<PhoneFieldViewModel>().SingleOrDefault();

            // These assignments run after emailFieldViewModel is set and while IsLoading is still
            // true, so OnEmailSettingsChanged updates only the field's required flag.
            if (EmailNotificationFeatureEnabled) {
                IsEmailVerificationEnabled = settings.EmailConfirmation;
                IsRequiredOnRegistration = settings.EmailActivation;
            }

            if (SmsNotificationFeatureEnabled) {
                IsPhoneVerificationEnabled = settings.PhoneVerification;
            }

            if (SsnFeatureEnabled) {
                IsSsnVerificationEnabled = settings.SsnVerification;
            }

            IsAddressVerificationEnabled = settings.AddressVerification;

            PasswordStrength = settings.PasswordStrengthThreshold;
            MinPasswordLength = settings.MinPasswdLength;

            if (AvatarFeatureEnabled) {
                // Pack view models are keyed by pack Id so saved selections can be matched to the
                // same instances shown in AvatarPackList. A duplicate Id makes ToDictionary throw.
                var avatarPackViewModels =
                    bean.AvatarPacks.Values.ToDictionary(
                        pack => pack.Id,
                        pack => new AvatarPackViewModel(pack));

                AvatarPackList = new ObservableCollection<AvatarPackViewModel>(avatarPackViewModels.Values);

                // Null saved packs become an empty list. Every saved pack Id must exist in
                // bean.AvatarPacks, or the dictionary indexer throws.
                RandomAvatarPacks = settings.AvatarsPacks
                    ?.Select(pack => avatarPackViewModels[pack.Id])
                    .ToList() ?? new List<AvatarPackViewModel>();

                // The checkbox follows from the saved data: any saved pack means random avatars
                // were on, and Save writes null when it is off.
                SetRandomAvatar = RandomAvatarPacks.Any();
            }

            // Cleared last, so only edits made after Init force the email field statuses.
            IsLoading = false;
        }

        private void EditNewPlayerSmsMessage() {
            var viewModel = new EditSmsMessageViewModel(bean.Languages,
                bean.Options.DefaultLanguageCode,
                bean.RegistrationSettings.SmsMessagesForNewPlayers,
                bean.SmsTemplateIdFeatureEnabled) {
                Title = "Edit SMS message for new players"
            };
            // On save the new-player messages are written straight into the bean's settings. Phone
            // verification is then revalidated because its empty-message check reads these arrays.
            viewModel.Saved += _ => {
                bean.RegistrationSettings.SmsMessagesForNewPlayers = viewModel.Messages.GetMessages();
                Validate(nameof(IsPhoneVerificationEnabled));
            };

            // Show opens the window without blocking, so the settings change only when the window
            // raises Saved.
            var window = new EditSmsMessageWindow(viewModel);
            window.Show();
        }

        private void EditExistingPlayerSmsMessage() {
            var viewModel = new EditSmsMessageViewModel(bean.Languages,
                bean.Options.DefaultLanguageCode,
                bean.RegistrationSettings.SmsMessagesForExistingPlayers,
                bean.SmsTemplateIdFeatureEnabled) {
                Title = "Edit SMS message for existing players"
            };
            // Same flow as the new-player handler, targeting the existing-player message array.
            viewModel.Saved += _ => {
                bean.RegistrationSettings.SmsMessagesForExistingPlayers = viewModel.Messages.GetMessages();
                Validate(nameof(IsPhoneVerificationEnabled));
            };

            var window = new EditSmsMessageWindow(viewModel);
            window.Show();
        }

        private void EditSsnPromptMessage() {
            var viewModel = new EditPromptMessageViewModel(
                bean.Languages,
                bean.Options.DefaultLanguageCode,
                bean.RegistrationSettings.SsnPromptMessages
            ) {
                Title = "Edit SSN prompt message"
            };

            // The SSN texts are assigned as GetContent returns them, with no revalidation because
            // no rule reads them.
            viewModel.Saved += _ => { bean.RegistrationSettings.SsnPromptMessages = viewModel.Messages.GetContent(); };

            var window = new EditPromptMessageWindow(viewModel);
            window.Show();
        }

        private void EditAddressPromptMessage() {
            var viewModel = new EditPromptMessageViewModel(
                bean.Languages,
                bean.Options.DefaultLanguageCode,
                bean.RegistrationSettings.AddressPromptMessages
            ) {
                Title = "Edit Address prompt message"
            };

            // The address texts are copied into a new dictionary built from the key/value pairs of
            // GetContent.
            viewModel.Saved += _ => {
                bean.RegistrationSettings.AddressPromptMessages = viewModel.Messages.GetContent()
                    .ToDictionary(item => item.Key, item => item.Value);
            };

            var window = new EditPromptMessageWindow(viewModel);
            window.Show();
        }

        /// <summary>
        /// Copies the editable state back into bean.RegistrationSettings, then calls bean.Save. The
        /// work runs synchronously and an already completed task is returned.
        /// </summary>
        protected override Task Save() {
            var settings = bean.RegistrationSettings;
            foreach (var viewModel in ProfileFieldViewModelList) {
                // Each field view model is matched to its stored field by Name; the name must be
                // present in RegistrationFields or the lookup fails.
                var field = settings.RegistrationFields[viewModel.Name];
                field.RegistrationStatus = viewModel.RegistrationStatusId;
                field.ProfileStatus = viewModel.ProfileStatusId;
            }

            // The feature guards mirror those in Init, so values never loaded are never
            // overwritten.
            if (EmailNotificationFeatureEnabled) {
                settings.EmailConfirmation = IsEmailVerificationEnabled;
                settings.EmailActivation = IsRequiredOnRegistration;
            }

            if (SmsNotificationFeatureEnabled) {
                settings.PhoneVerification = IsPhoneVerificationEnabled;
            }

            if (SsnFeatureEnabled) {
                settings.SsnVerification = IsSsnVerificationEnabled;
            }

            settings.AddressVerification = IsAddressVerificationEnabled;

            settings.PasswordStrengthThreshold = PasswordStrength;
            settings.MinPasswdLength = MinPasswordLength;

            if (AvatarFeatureEnabled) {
                // Null stands for random avatars off, matching Init, where null saved packs give
                // an empty list and an unticked box.
                settings.AvatarsPacks = SetRandomAvatar
                    ? RandomAvatarPacks.Select(vm => vm.Pack).ToList()
                    : null;
            }

            bean.Save();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only RandomAvatarPacks and IsPhoneVerificationEnabled produce errors; any other property
        /// name yields an empty sequence.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName) {
            if (propertyName == nameof(RandomAvatarPacks)) {
                var randomAvatarPacksError = ValidateAvatarPacks();
                if (randomAvatarPacksError != null) {
                    yield return randomAvatarPacksError;
                }
            }

            if (propertyName == nameof(IsPhoneVerificationEnabled)) {
                var phoneVerificationErrors = ValidatePhoneVerification();
                foreach (var error in phoneVerificationErrors) {
                    yield return error;
                }
            }
        }

        /// <summary>
        /// Returns at most one error. An empty selection is a plain error, while unpublished or
        /// deleted packs are combined into a single warning.
        /// </summary>
        private ValidationError ValidateAvatarPacks() {
            if (!SetRandomAvatar) {
                return null;
            }

            // With random avatars on, an empty or null selection is rejected before any status is
            // inspected.
            if (RandomAvatarPacks == null || RandomAvatarPacks.Count == 0) {
                return new ValidationError(Resources.VALUE_CANT_BE_EMPTY, false);
            }

            var selectedPacks = RandomAvatarPacks.Select(vm => vm.Pack).ToList();
            // Unpublished packs are named by Name and deleted packs by Id.
            var notPublishedPacks = selectedPacks
                .Where(pack => pack.Status is AvatarsPackStatus.Draft or AvatarsPackStatus.Archived)
                .Select(pack => pack.Name)
                .ToList();
            var deletedPackIds = selectedPacks
                .Where(pack => pack.Status == AvatarsPackStatus.Deleted)
                .Select(pack => pack.Id)
                .ToList();

            var errors = new List<string>();
            if (notPublishedPacks.Any()) {
                errors.Add($"{string.Join(", ", notPublishedPacks)} are not published");
            }

            if (deletedPackIds.Any()) {
                errors.Add($"{string.Join(", ", deletedPackIds)} are deleted");
            }

            if (errors.Count == 0) {
                return null;
            }

            // Example: a Draft pack named Alpha and a Deleted pack with Id 7 give "Alpha are not
            // published", a line break, then "7 are deleted".
            var message = string.Join("\r\n", errors);
            return new ValidationError(ErrorType.Warning, message, false, false);
        }

        /// <summary>
        /// Yields nothing while phone verification is off. Otherwise it reports each missing SMS
        /// message set as an error and adds a warning when the phone field is not Required on both
        /// forms.
        /// </summary>
        private IEnumerable<ValidationError> ValidatePhoneVerification() {
            if (!IsPhoneVerificationEnabled) {
                yield break;
            }

            var settings = bean.RegistrationSettings;

            // An empty array means no message was saved for that player group; each group is
            // reported separately.
            if (settings.SmsMessagesForNewPlayers.Length == 0) {
                yield return new ValidationError("SMS message for new players is not set", false);
            }

            if (settings.SmsMessagesForExistingPlayers.Length == 0) {
                yield return new ValidationError("SMS message for existing players is not set", false);
            }

            if (phoneFieldViewModel == null) {
                yield break;
            }

            // Both the registration status and the profile status must be Required for players to
            // be sure to verify their phone.
            var registrationRequired = phoneFieldViewModel.RegistrationStatus == FieldStatus.Required;
            var profileRequired = phoneFieldViewModel.ProfileStatus == FieldStatus.Required;

            if (registrationRequired && profileRequired) {
                yield break;
            }

            var notRequired = new List<string>();

            if (!registrationRequired) {
                notRequired.Add("Registration");
            }

            if (!profileRequired) {
                notRequired.Add("Profile");
            }

            // Example: Registration Required and Profile not Required gives "Profile"; neither
            // Required gives "Registration and Profile".
            var formsString = string.Join(" and ", notRequired);

            var errorMessage =
                $"Players may not verify phone number because field is not required in {formsString} form";

            yield return new ValidationError(ErrorType.Warning, errorMessage, false, false);
        }

        /// <summary>
        /// Joins the packs' Value texts, for example "Space, Animals"; null or empty input gives an
        /// empty string.
        /// </summary>
        private static string FormatAvatarPacksTooltip(IReadOnlyList<AvatarPackViewModel> packs) {
            if (packs == null || packs.Count == 0) {
                return string.Empty;
            }

            return string.Join(", ", packs.Select(pack => pack.Value));
        }
    }
}
