/*
 * Holds the state and callbacks for a registration settings editor: load and save delegates, the
 * editable settings, per-field beans, BLBaseGUID-keyed lookup dictionaries with string values,
 * feature flags, languages, avatar packs and a doc page link. It contains no logic and initialises
 * nothing, so every delegate, collection and reference stays null, and every flag false, until
 * some other code assigns it.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings
{
    internal class RegistrationSettingsBean
    {
        /// <summary>
        /// The four delegates are public fields, not properties; invoking one that was never
        /// assigned throws NullReferenceException.
        /// </summary>
        public BoolHandler OnLoad;
        public SimpleHandler Save;
        public BoolHandler OnSave;
        public Action<BLBaseGUID> EditTemplate;

        public BLEditRegistrationSettings RegistrationSettings { get; set; }

        public ICollection<RegistrationSettingsFieldBean> RegistrationSettingsFields { get; set; }

        public IDictionary<BLBaseGUID, string> RegistrationStatusDictionary { get; set; }
        public IDictionary<BLBaseGUID, string> ProfileStatusDictionary { get; set; }

        public Action FieldStatusChanged { get; set; }

        public IDictionary<BLBaseGUID, string> PasswordStrengthThreshold { get; set; }
        public IDictionary<BLBaseGUID, string> FailedLoginActionTypesDictionary { get; set; }
       
        public BLRegistrationFieldStatus RegistrationFieldStatus { get; set; }
        public BLRegistrationFieldNames RegistrationFieldNames { get; set; }
        
        public BLOptions Options { get; set; }
        
        public bool EmailNotificationFeatureEnabled { get; set; }
        public bool SmsNotificationFeatureEnabled { get; set; }
        public bool SsnFeatureEnabled { get; set; }
        
        public IReadOnlyList<Language> Languages { get; set; }
        
        public bool AvatarFeatureEnabled { get; set; }
        /// <summary>
        /// Keyed by pack GUID; the values are AvatarsPackItem objects, the same type
        /// AvatarPackViewModel wraps.
        /// </summary>
        public IReadOnlyDictionary<BLBaseGUID, AvatarsPackItem> AvatarPacks { get; set; }
        public bool SmsTemplateIdFeatureEnabled { get; set; }
        public WebDocPageUrl WebDocPageUrl { get; set; }
    }
}
