/*
 * Edits the SMS text for each language in a dialog. SmsMessagesViewModel makes one row per
 * language, default language first, filled from the existing texts. GetMessages reads back only
 * the rows that have a text, and validation needs at least one such row.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    /// <summary>
    /// Dialog model for the SMS text sent in each language, with its template id where the
    /// server's SMS provider takes one; at least one language needs a text.
    /// </summary>
    internal class EditSmsMessageViewModel : SaveViewModel
    {
        public EditSmsMessageViewModel(IReadOnlyList<Language> languages, LanguageCode defaultLanguageCode, SmsLocalizedText[] messages, bool templateIdEnabled)
        {
            Messages = new SmsMessagesViewModel(languages, defaultLanguageCode, messages);
            TemplateIdEnabled = templateIdEnabled;
        }

        public string Title { get; set; }

        public bool TemplateIdEnabled { get; }

        public SmsMessagesViewModel Messages { get; }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Whitespace-only texts do not count, because GetMessages skips them. So a dialog
            // whose rows are all blank fails validation.
            if (propertyName == nameof(Messages) && Messages.GetMessages().Length == 0)
            {
                yield return new ValidationError("Specify message for at least one language");
            }
        }

        protected override void Save()
        {
        }
    }

    /// <summary>
    /// The SMS text of each language, the default language first.
    /// </summary>
    internal class SmsMessagesViewModel
    {
        public SmsMessagesViewModel(IReadOnlyList<Language> languages, LanguageCode defaultLanguageCode, SmsLocalizedText[] messages)
        {
            // OrderBy on a bool puts false first, so the default language comes first. OrderBy is
            // stable, so the others keep the given order. For example, [de, en, fr] with default
            // en gives [en, de, fr].
            Items = languages.OrderBy(language => !Equals(language.Code, defaultLanguageCode)).Select(language =>
            {
                // A null messages array leaves every row blank. If a language has two texts, only
                // the first is used.
                var message = messages?.FirstOrDefault(text => Equals(text.LanguageCode, language.Code));

                return new SmsMessageViewModel(language) { TemplateId = message?.TemplateId, Text = message?.Value };
            }).ToList();
        }

        public IReadOnlyList<SmsMessageViewModel> Items { get; }

        public SmsLocalizedText[] GetMessages()
        {
            // The template id is read back even when TemplateIdEnabled is false.
            return Items.Where(item => !string.IsNullOrWhiteSpace(item.Text)).Select(item => new SmsLocalizedText(item.Language.Code, item.TemplateId, item.Text)).ToArray();
        }
    }

    internal class SmsMessageViewModel : BaseViewModel
    {
        private string templateId;
        private string text;

        public SmsMessageViewModel(Language language)
        {
            Language = language;
        }

        public Language Language { get; }

        public string TemplateId
        {
            get => templateId;
            set => SetPropertyValue(ref templateId, value);
        }

        public string Text
        {
            get => text;
            set => SetPropertyValue(ref text, value);
        }
    }
}
