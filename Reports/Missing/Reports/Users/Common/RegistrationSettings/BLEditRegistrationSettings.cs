/*
 * Holds the server's sign-up settings while the settings window edits them. It converts them both
 * ways between the transport form and the form the window works with. The constructor reads a
 * TRegistrationSettings and the avatar packs already loaded; the window then changes the settable
 * properties. CreateTransport builds a new TRegistrationSettings to send back.
 * RegistrationSettingsFieldBean pairs one field with the captions of its statuses.
 * BLRegistrationFieldNames names the fields that get their own view models.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings
{
    /// <summary>
    /// The sign-up settings of the server as the window edits them: the fields by name, the
    /// verifications, the password rules, the packs of random avatars and the texts sent or shown
    /// to the players.
    /// </summary>
    internal class BLEditRegistrationSettings
    {
        public BLEditRegistrationSettings(TRegistrationSettings transport, IReadOnlyDictionary<BLBaseGUID, AvatarsPackItem> packs)
        {
            Faces = transport.faces;
            // Fields are keyed by name, so two transport fields with the same name make
            // ToDictionary throw. A null array gives an empty dictionary.
            RegistrationFields = (transport.fields ?? new TRegistrationField[0]).Select(field => new RegistrationSettingsField(field)).ToDictionary(field => field.Name);
            EmailConfirmation = transport.emailConfirmation;
            EmailActivation = transport.emailActivation;
            PhoneVerification = transport.phoneVerification;
            SsnVerification = transport.ssnVerification;
            AddressVerification = transport.addressVerification;
            PasswordStrengthThreshold = transport.passwordStrengthThreshold.GetBaseGUID();
            MinPasswdLength = transport.minPasswdLength;
            // Only packs found in the loaded dictionary are kept, in the server's order. For
            // example, ids [A, B, C] with only A and C loaded give [A, C]. B is dropped and will
            // not be sent back by CreateTransport.
            AvatarsPacks = TLConverterBase.GetGUIDsList(transport.avatarsPacks ?? new TGuid[0]).Where(packs.ContainsKey).Select(id => packs[id]).ToList();
            // SMS texts keep every entry, with its template id, in the server's order.
            SmsMessagesForNewPlayers = ToTexts(transport.smsMessagesForNewPlayers);
            SmsMessagesForExistingPlayers = ToTexts(transport.smsMessagesForExistingPlayers);
            // Prompt messages are keyed by language, so two texts in one language make
            // ToDictionary throw. Their template ids are not kept.
            SsnPromptMessages = ToMessages(transport.ssnPromptMessages);
            AddressPromptMessages = ToMessages(transport.addressPromptMessages);
        }

        public string Faces { get; }

        public IDictionary<string, RegistrationSettingsField> RegistrationFields { get; }

        public bool EmailConfirmation { get; set; }

        public bool EmailActivation { get; set; }

        public bool PhoneVerification { get; set; }

        public bool SsnVerification { get; set; }

        public bool AddressVerification { get; set; }

        public BLBaseGUID PasswordStrengthThreshold { get; set; }

        public int MinPasswdLength { get; set; }

        public IReadOnlyList<AvatarsPackItem> AvatarsPacks { get; set; }

        public SmsLocalizedText[] SmsMessagesForNewPlayers { get; set; }

        public SmsLocalizedText[] SmsMessagesForExistingPlayers { get; set; }

        public IReadOnlyDictionary<LanguageCode, string> SsnPromptMessages { get; set; }

        public IReadOnlyDictionary<LanguageCode, string> AddressPromptMessages { get; set; }

        public TRegistrationSettings CreateTransport()
        {
            // This is a new transport object each time. The four text properties must not be null,
            // because ToTransport enumerates them directly; the constructor always fills them. A
            // null AvatarsPacks is sent as null, not as an empty array.
            return new TRegistrationSettings
            {
                faces = Faces,
                fields = RegistrationFields.Values.Select(field => field.CreateTransport()).ToArray(),
                emailConfirmation = EmailConfirmation,
                emailActivation = EmailActivation,
                phoneVerification = PhoneVerification,
                ssnVerification = SsnVerification,
                addressVerification = AddressVerification,
                passwordStrengthThreshold = PasswordStrengthThreshold.PrepareGuid(),
                minPasswdLength = MinPasswdLength,
                avatarsPacks = AvatarsPacks == null ? null : TLConverter.PrepareGuidArray(AvatarsPacks.Select(pack => pack.Id)),
                smsMessagesForNewPlayers = ToTransport(SmsMessagesForNewPlayers),
                smsMessagesForExistingPlayers = ToTransport(SmsMessagesForExistingPlayers),
                ssnPromptMessages = ToTransport(SsnPromptMessages),
                addressPromptMessages = ToTransport(AddressPromptMessages)
            };
        }

        private static SmsLocalizedText[] ToTexts(TSmsText[] texts)
        {
            return (texts ?? new TSmsText[0]).Select(text => new SmsLocalizedText(new LanguageCode(text.language), text.templateId, text.text)).ToArray();
        }

        private static IReadOnlyDictionary<LanguageCode, string> ToMessages(TSmsText[] texts)
        {
            return (texts ?? new TSmsText[0]).ToDictionary(text => new LanguageCode(text.language), text => text.text);
        }

        private static TSmsText[] ToTransport(IEnumerable<SmsLocalizedText> texts)
        {
            // The language goes back as LanguageCode.ToString(), the same text the constructor
            // passed to new LanguageCode.
            return texts.Select(text => new TSmsText { language = text.LanguageCode.ToString(), templateId = text.TemplateId, text = text.Value }).ToArray();
        }

        private static TSmsText[] ToTransport(IReadOnlyDictionary<LanguageCode, string> messages)
        {
            // Prompt messages have no template id, so templateId stays null in the transport.
            return messages.Select(message => new TSmsText { language = message.Key.ToString(), text = message.Value }).ToArray();
        }
    }

    /// <summary>
    /// A field of the settings with the captions of the statuses it may take.
    /// </summary>
    internal class RegistrationSettingsFieldBean
    {
        /// <summary>
        /// These are captions by status id, taken from the session's status dictionaries and shared
        /// by all the field beans.
        /// </summary>
        private readonly IDictionary<BLBaseGUID, string> registrationStatusCaptions;
        private readonly IDictionary<BLBaseGUID, string> profileStatusCaptions;

        public RegistrationSettingsFieldBean(RegistrationSettingsField field, IDictionary<BLBaseGUID, string> registrationStatusCaptions, IDictionary<BLBaseGUID, string> profileStatusCaptions)
        {
            Field = field;
            this.registrationStatusCaptions = registrationStatusCaptions;
            this.profileStatusCaptions = profileStatusCaptions;
        }

        public RegistrationSettingsField Field { get; }

        public string GetRegistrationStatusCaption(BLBaseGUID status) => GetCaption(registrationStatusCaptions, status);

        public string GetProfileStatusCaption(BLBaseGUID status) => GetCaption(profileStatusCaptions, status);

        private static string GetCaption(IDictionary<BLBaseGUID, string> captions, BLBaseGUID status)
        {
            // Returns null for a null status or an id with no caption. ProfileFieldViewModel then
            // shows the status's enum name instead.
            return status != null && captions.TryGetValue(status, out var caption) ? caption : null;
        }
    }

    /// <summary>
    /// The names of the fields the settings treat apart: the e-mail and the phone.
    /// </summary>
    internal class BLRegistrationFieldNames
    {
        /// <summary>
        /// ProfileFieldViewModelFactory compares field names with these values exactly, case
        /// included.
        /// </summary>
        public string Email => "email";

        public string Phone => "phone";
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// The transport form of the sign-up settings, read in BLEditRegistrationSettings' constructor
    /// and built by CreateTransport.
    /// </summary>
    public class TRegistrationSettings
    {
        public string faces;

        public TRegistrationField[] fields;

        public bool emailConfirmation;

        public bool emailActivation;

        public bool phoneVerification;

        public bool ssnVerification;

        public bool addressVerification;

        public TGuid passwordStrengthThreshold;

        public int minPasswdLength;

        public TGuid[] avatarsPacks;

        public TSmsText[] smsMessagesForNewPlayers;

        public TSmsText[] smsMessagesForExistingPlayers;

        public TSmsText[] ssnPromptMessages;

        public TSmsText[] addressPromptMessages;
    }

    public class TRegistrationField
    {
        public string name;

        public TGuid registrationStatus;

        public TGuid profileStatus;

        public bool changeable;

        /// <summary>
        /// These are the status ids the field may take on the profile form. The two
        /// ...ForEmailConfirmation ranges replace the ordinary ones for the e-mail field while the
        /// e-mail is required on registration.
        /// </summary>
        public TGuid[] profileStatusesRange;

        public TGuid[] registrationStatusesRange;

        public TGuid[] profileStatusesRangeForEmailConfirmation;

        public TGuid[] registrationStatusesRangeForEmailConfirmation;
    }

    /// <summary>
    /// A text in one language, with the SMS template id that goes with it.
    /// </summary>
    public class TSmsText
    {
        public string language;

        public string templateId;

        public string text;
    }
}
