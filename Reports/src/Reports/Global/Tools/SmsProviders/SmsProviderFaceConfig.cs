/*
 * Per-face provider configuration whose property values can be edited but whose set of keys is
 * fixed once created. The shared Empty instance stands in for a missing face, and both change
 * checks report a change against it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using Com.Torsatra.ServiceManager.General;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    public class SmsProviderFaceConfig
    {
        public static SmsProviderFaceConfig Empty = new SmsProviderFaceConfig();

        private readonly IDictionary<string, string> properties;

        /// <summary>
        /// Used only for Empty, which has no keys, so SetPropertyValue on Empty always throws.
        /// </summary>
        private SmsProviderFaceConfig()
        {
            properties = new Dictionary<string, string>();
        }

        public SmsProviderFaceConfig(string face, bool enabled, IDictionary<string, string> properties)
        {
            Face = face;
            Enabled = enabled;
            // The caller's dictionary is stored as is, so SetPropertyValue writes into that same
            // instance.
            this.properties = properties;
        }

        public string Face { get; }
        public bool Enabled { get; set; }

        /// <summary>
        /// A read-only wrapper over the live dictionary, created on each access; later
        /// SetPropertyValue calls show through it.
        /// </summary>
        public IReadOnlyDictionary<string, string> Properties => new ReadOnlyDictionary<string, string>(properties);

        public void SetPropertyValue(string key, string value)
        {
            if (!properties.ContainsKey(key))
            {
                throw new LogicException($"There are no sms provider property with name '{key}'");
            }
            properties[key] = value;
        }

        public bool IsEnabledChanged(bool enabled)
        {
            // Reference comparison with the shared Empty instance.
            if (this == Empty)
            {
                return true;
            }
            return Enabled != enabled;
        }
        
        public bool IsPropertyChanged(string key, string value)
        {
            if (this == Empty)
            {
                return true;
            }
            if (!properties.ContainsKey(key))
            {
                return true;
            }
            return value != properties[key];
        }
    }
}
