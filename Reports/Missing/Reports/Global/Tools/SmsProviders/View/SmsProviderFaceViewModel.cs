/*
 * View model for one face of an SMS provider. It copies the face's enabled flag and properties
 * into editable state and flattens the statistics into display lines. It then compares the edits
 * against the original config to report IsChanged, and builds a new config with ToConfig.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View
{
    /// <summary>
    /// One face of a provider: its settings as edited and its statistics, a line a day.
    /// </summary>
    public class SmsProviderFaceViewModel : BaseViewModel
    {
        /// <summary>
        /// Kept only to compare edits against; never modified here.
        /// </summary>
        private readonly SmsProviderFaceConfig config;
        private bool enabled;

        public SmsProviderFaceViewModel(string face, SmsProviderFaceConfig config, SmsProviderFaceStatistics statistics)
        {
            this.config = config;
            Face = face;
            enabled = config.Enabled;
            Properties = config.Properties.Select(pair => new SmsProviderProperty(pair.Key, pair.Value)).ToList();
            // Day lines come first, then error lines. For example, successes api 5 and web 2 with
            // 1 failure give "<date>: api 5, web 2 | 1 failed". When there are no statistics, the
            // list is empty.
            Statistics = statistics == null
                ? new List<string>()
                : statistics.DayStatistics
                    .Select(day => $"{day.DayStarted:d}: {string.Join(", ", day.Successes.Select(counter => $"{counter.Source} {counter.Count}"))} | {day.Failures} failed")
                    .Concat(statistics.Errors.Select(error => $"{error.Date:g} {error.MaskedPhone}: {error.Text}"))
                    .ToList();
        }

        public string Face { get; }

        public bool Enabled
        {
            get { return enabled; }
            set { SetPropertyValue(ref enabled, value); }
        }

        public IReadOnlyList<SmsProviderProperty> Properties { get; }

        public IReadOnlyList<string> Statistics { get; }

        public bool IsChanged
        {
            // SmsProviderViewModel.Save checks this to skip sending when no face changed.
            get { return config.IsEnabledChanged(Enabled) || Properties.Any(property => config.IsPropertyChanged(property.Name, property.Value)); }
        }

        public SmsProviderFaceConfig ToConfig()
        {
            return new SmsProviderFaceConfig(Face, Enabled, Properties.ToDictionary(property => property.Name, property => property.Value));
        }
    }
}
