/*
 * Exercises the registration settings window from start to finish. A seed JSON file is written
 * once, and a ServerConnect logs in to a ServerStandIn built from it. RegistrationSettingsService
 * then fills a bean, and a RegistrationSettingsViewModel is initialised over that bean. Tests edit
 * the view model, save through SaveCommand and load a fresh bean from the same service to read the
 * stored values back, or they check validation errors and captions taken from server dictionaries.
 * Open fixes the order of calls: login, CreateBean, Load, view model construction, then Init.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;

namespace ServiceManager.Tests
{
    public class RegistrationSettingsTests
    {
        /// <summary>
        /// Initialised once, when the class is first used, so every test reads the same seed file;
        /// each Open still makes its own connection over it.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // The seed holds four RegistrationFieldStatus constants (h, o, r, n), three
            // dictionaries that caption status ids, one published avatar pack p1, and web settings
            // with minimum length 6 and fields email, phone and login; only email carries the
            // email-confirmation ranges (r for registration, n for profile), which the save test
            // expects once verification is on.
            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "features": [ "EMAIL_NOTIFICATION", "SMS_NOTIFICATION", "PLAYER_AVATAR", "SMS_PROVIDER_TEST_PROVIDER" ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "RegistrationFieldStatus", "name": "Hidden", "id": { "id": "h" } }, { "group": "RegistrationFieldStatus", "name": "Optional", "id": { "id": "o" } },
                      { "group": "RegistrationFieldStatus", "name": "Required", "id": { "id": "r" } }, { "group": "RegistrationFieldStatus", "name": "NotEditable", "id": { "id": "n" } },
                      { "group": "AvatarsPackStatusIds", "name": "Unpublished", "id": { "id": "s0" } }, { "group": "AvatarsPackStatusIds", "name": "Published", "id": { "id": "s1" } } ],
                    "TDictionary": [ { "name": "DYID_PASSWORD_STRENGTH", "items": [ { "id": { "id": "weak" }, "value": "Weak" }, { "id": { "id": "strong" }, "value": "Strong" } ] },
                      { "name": "DYID_REGISTRATION_STATUS", "items": [ { "id": { "id": "o" }, "value": "Asked" }, { "id": { "id": "r" }, "value": "Must fill" } ] },
                      { "name": "DYID_PROFILE_STATUS", "items": [ { "id": { "id": "n" }, "value": "Read only" } ] } ],
                    "TAvatarsPackListItem": [ { "guid": { "id": "p1" }, "name": "Animals", "status": { "id": "s1" }, "timezone": { "id": "Europe/Paris" } } ],
                    "TRegistrationSettings": [ { "faces": "web", "passwordStrengthThreshold": { "id": "weak" }, "minPasswdLength": 6, "avatarsPacks": [ { "id": "p1" } ],
                      "fields": [
                        { "name": "email", "changeable": true, "registrationStatus": { "id": "o" }, "profileStatus": { "id": "o" },
                          "registrationStatusesRange": [ { "id": "h" }, { "id": "o" }, { "id": "r" } ], "profileStatusesRange": [ { "id": "o" }, { "id": "r" } ],
                          "registrationStatusesRangeForEmailConfirmation": [ { "id": "r" } ], "profileStatusesRangeForEmailConfirmation": [ { "id": "n" } ] },
                        { "name": "phone", "changeable": true, "registrationStatus": { "id": "o" }, "profileStatus": { "id": "o" },
                          "registrationStatusesRange": [ { "id": "o" }, { "id": "r" } ], "profileStatusesRange": [ { "id": "o" }, { "id": "r" } ] },
                        { "name": "login", "changeable": false, "registrationStatus": { "id": "r" }, "profileStatus": { "id": "n" },
                          "registrationStatusesRange": [ { "id": "r" } ], "profileStatusesRange": [ { "id": "n" } ] } ] } ]
                  }
                }
                """);

            return path;
        }

        /// <summary>
        /// The window's view model once the bean has its settings (Init runs as the bean's OnLoad does, without the
        /// WPF dispatcher it posts to).
        /// </summary>
        private static async Task<(RegistrationSettingsViewModel, RegistrationSettingsService)> Open()
        {
            var server = new ServerConnect("registration", "local", new ServerStandIn(SeedPath));

            // Open stops here if the seeded credentials are refused, rather than failing later
            // inside Load.
            Assert.True(await server.Login("admin", "secret"));

            // CreateBean gives a bean that Load fills from the server; the service is returned
            // too, so a test can load a second bean after saving.
            var service = new RegistrationSettingsService(server);
            var bean = service.CreateBean();

            await service.Load(bean);

            var viewModel = new RegistrationSettingsViewModel(bean);

            // Init is private and reached by reflection, so renaming it or changing its single
            // bool parameter breaks Open at run time, not at compile time.
            typeof(RegistrationSettingsViewModel).GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewModel, new object[] { true });

            return (viewModel, service);
        }

        private static ProfileFieldViewModel Field(RegistrationSettingsViewModel viewModel, string name)
        {
            // Single throws when no field or more than one field has that name, so a wrong seed
            // fails here instead of on a wrong field.
            return viewModel.ProfileFieldViewModelList.Single(field => field.Name == name);
        }

        [Fact]
        public async Task EditedSettingsAreSavedAndReadBack()
        {
            var (viewModel, service) = await Open();
            var saved = new TaskCompletionSource<bool>();

            // Both values come straight from the seed: minimum length 6 and the one pack p1,
            // captioned Animals by its list item.
            Assert.Equal((6, "Animals"), (viewModel.MinPasswordLength, viewModel.RandomAvatarPacks.Single().Value));
            Assert.True(viewModel.SetRandomAvatar);

            // With email verification on and required on registration, the test expects email to
            // move to r on registration and n in profile, which are its confirmation ranges;
            // phone's profile status is set separately to Required, whose constant id is r.
            viewModel.IsEmailVerificationEnabled = true;
            viewModel.IsRequiredOnRegistration = true;
            Field(viewModel, "phone").ProfileStatus = FieldStatus.Required;
            viewModel.MinPasswordLength = 8;
            // Saved hands over a bool result; subscribing before Execute means the result is
            // caught even if saving completes at once.
            viewModel.Saved += saved.SetResult;
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);

            // A fresh bean loaded through the same service shows what the server stored, not what
            // the view model still holds.
            var bean = service.CreateBean();

            await service.Load(bean);

            var settings = bean.RegistrationSettings;

            Assert.Equal((8, true, true), (settings.MinPasswdLength, settings.EmailConfirmation, settings.EmailActivation));
            Assert.Equal(new[] { "r", "n" }, new[] { settings.RegistrationFields["email"].RegistrationStatus.Value, settings.RegistrationFields["email"].ProfileStatus.Value });
            Assert.Equal("r", settings.RegistrationFields["phone"].ProfileStatus.Value);
        }

        [Fact]
        public async Task PhoneVerificationWithoutSmsTextsAndRandomAvatarsWithoutPacksAreRefused()
        {
            var (viewModel, _) = await Open();

            // The seeded settings are valid as loaded, so each later failure comes from the change
            // made just before it.
            Assert.True(viewModel.Validate());

            viewModel.IsPhoneVerificationEnabled = true;
            Assert.False(viewModel.Validate());
            // Turning on phone verification is expected to raise exactly two Error-type messages
            // on that property; the seed enables SMS_NOTIFICATION but holds no SMS text objects.
            Assert.Equal(2, viewModel.GetErrors(nameof(viewModel.IsPhoneVerificationEnabled)).Count(error => error.ErrorType == Com.Torsatra.ServiceManager.UIComponents.WPF.Validation.ErrorType.Error));

            viewModel.IsPhoneVerificationEnabled = false;
            // SetRandomAvatar is still true from the seed, so emptying the packs must leave an
            // error on RandomAvatarPacks.
            viewModel.RandomAvatarPacks = new AvatarPackViewModel[0];
            Assert.False(viewModel.Validate());
            Assert.NotEmpty(viewModel.GetErrors(nameof(viewModel.RandomAvatarPacks)));
        }

        [Fact]
        public async Task FieldStatusesShowTheServersCaptionsAndTheTestProviderTakesTemplateIds()
        {
            var (viewModel, service) = await Open();

            // Captions come from DYID_REGISTRATION_STATUS and DYID_PROFILE_STATUS: phone's
            // registration range o, r maps to Asked and Must fill, and login's profile range n
            // maps to Read only.
            Assert.Equal(new[] { "Asked", "Must fill" }, Field(viewModel, "phone").RegistrationStatuses.Select(status => status.Value));
            Assert.Equal(new[] { "Read only" }, Field(viewModel, "login").ProfileStatuses.Select(status => status.Value));
            // The seeded SMS_PROVIDER_TEST_PROVIDER feature is expected to switch on
            // SmsTemplateIdFeatureEnabled for any new bean.
            Assert.True(service.CreateBean().SmsTemplateIdFeatureEnabled);
        }
    }
}
