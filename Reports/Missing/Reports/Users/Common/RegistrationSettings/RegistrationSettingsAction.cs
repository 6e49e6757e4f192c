/*
 * Opens the registration settings window and feeds it. The action builds the bean from the session
 * cache, shows the window, then waits for RegistrationSettingsService.Load to fetch the avatar
 * packs and the settings. The bean carries the service's Save as a delegate. The window learns the
 * outcomes only through the bean's OnLoad and OnSave callbacks.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings
{
    /// <summary>
    /// Opens the registration settings of the server; the window shows them once they are loaded.
    /// </summary>
    class RegistrationSettingsAction : ServerTreeAction
    {
        public override string GetCaption() => "Registration settings";

        protected override string Permission => "Registration settings (Server Explorer)";

        /// <summary>
        /// The method is async void, so the try block is the only place its exceptions are caught.
        /// It wraps the await, which means a failing load also reaches ProcessError.
        /// </summary>
        protected override async void Execute(IServer server)
        {
            try
            {
                var service = new RegistrationSettingsService(server);
                var bean = service.CreateBean();

                // The window is shown before the load, so it appears at once and fills in when
                // OnLoad fires.
                new RegistrationSettingsWindow(new RegistrationSettingsViewModel(bean)).Show();
                await service.Load(bean);
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }
    }

    /// <summary>
    /// Fills the bean of the registration settings from the session data and the server, and saves
    /// the settings it holds.
    /// </summary>
    internal class RegistrationSettingsService
    {
        private readonly IServer server;

        public RegistrationSettingsService(IServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The bean with what the session knows; its settings come with Load.
        /// </summary>
        public RegistrationSettingsBean CreateBean()
        {
            // The dictionaries are copied into new dictionaries, so the bean does not share the
            // session's collections.
            var session = SessionDataCache.Instance[server];
            var bean = new RegistrationSettingsBean
            {
                PasswordStrengthThreshold = session.Dictionaries.GetDictionary("DYID_PASSWORD_STRENGTH").ToDictionary(pair => pair.Key, pair => pair.Value),
                RegistrationStatusDictionary = session.Dictionaries.GetDictionary("DYID_REGISTRATION_STATUS").ToDictionary(pair => pair.Key, pair => pair.Value),
                ProfileStatusDictionary = session.Dictionaries.GetDictionary("DYID_PROFILE_STATUS").ToDictionary(pair => pair.Key, pair => pair.Value),
                FailedLoginActionTypesDictionary = session.Dictionaries.GetDictionary("DYID_FAILED_LOGIN_ACTION_TYPES").ToDictionary(pair => pair.Key, pair => pair.Value),
                RegistrationFieldStatus = session.Constants.RegistrationFieldStatus,
                RegistrationFieldNames = new BLRegistrationFieldNames(),
                Options = session.Options,
                Languages = session.Languages,
                EmailNotificationFeatureEnabled = session.Features.Contains(FeatureKeys.EMAIL_NOTIFICATION),
                SmsNotificationFeatureEnabled = session.Features.Contains(FeatureKeys.SMS_NOTIFICATION),
                SsnFeatureEnabled = session.Features.Contains(FeatureKeys.SSN),
                AvatarFeatureEnabled = session.Features.Contains(FeatureKeys.PLAYER_AVATAR),
                SmsTemplateIdFeatureEnabled = session.Features.Contains(FeatureKeys.SMS_PROVIDER_MSG91) || session.Features.Contains(FeatureKeys.SMS_PROVIDER_TEST_PROVIDER),
                WebDocPageUrl = new WebDocPageUrl(server.Url),
                EditTemplate = id => MessageHelper.ShowErrorMessage("The e-mail templates are edited in the templates list.")
            };

            // Save is set after the initializer because the closure needs the bean itself.
            bean.Save = () => Save(bean);

            return bean;
        }

        /// <summary>
        /// Loads the avatars packs and the settings into the bean and tells it whether they came.
        /// </summary>
        public async Task Load(RegistrationSettingsBean bean)
        {
            // The packs are loaded first because BLEditRegistrationSettings filters the settings'
            // pack ids against them.
            var packs = await new AvatarsPackRepository(server).Find(string.Empty, false, int.MaxValue);
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_REGISTRATION_SETTINGS, server);
            // This is the first TRegistrationSettings in the answer, or null when none came.
            var settings = result.Objects.OfType<TRegistrationSettings>().FirstOrDefault();

            // Packs are keyed by Id, so a repeated id makes ToDictionary throw.
            bean.AvatarPacks = packs.Value.ToDictionary(pack => pack.Id);
            bean.RegistrationSettings = settings == null ? null : new BLEditRegistrationSettings(settings, bean.AvatarPacks);
            // There is one field bean per field, built from the same field objects the settings
            // hold. ProfileFieldViewModelFactory relies on this to find each field's row. It is
            // null when no settings came.
            bean.RegistrationSettingsFields = bean.RegistrationSettings?.RegistrationFields.Values.Select(field => new RegistrationSettingsFieldBean(field, bean.RegistrationStatusDictionary, bean.ProfileStatusDictionary)).ToList();
            // OnLoad gets false when no settings came, and the bean's settings are then null.
            bean.OnLoad?.Invoke(settings != null);
        }

        private async void Save(RegistrationSettingsBean bean)
        {
            // This expects loaded settings, since bean.RegistrationSettings is not null-checked.
            // The method is async void, so the caller cannot await it; the result comes only
            // through OnSave.
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_REGISTRATION_SETTINGS, server, bean.RegistrationSettings.CreateTransport());

            bean.OnSave?.Invoke(result.IsLoaded);
        }
    }
}
