/*
 * Edits a prompt message in several languages: the constructor builds a
 * MultiLanguageHtmlTextViewModel from the language list, the default language and the existing
 * per-language messages. Validate refuses the edit, with an error box, when no language has text,
 * and Save does nothing, so the edited text stays in Messages.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    internal class EditPromptMessageViewModel : SaveViewModel
    {
        public EditPromptMessageViewModel(IReadOnlyList<Language> languages, 
            LanguageCode defaultLanguageId, 
            IReadOnlyDictionary<LanguageCode, string> messages)
        {
            Messages = new MultiLanguageHtmlTextViewModel();
            Messages.AddLocalizedContent(languages, defaultLanguageId);
            Messages.SetContent(messages);
        }

        /// <summary>
        /// Not set by the constructor; stays null until assigned.
        /// </summary>
        public string Title { get; set; }
        public MultiLanguageHtmlTextViewModel Messages { get; }
        
        public override bool Validate()
        {
            if (Messages.IsFilledAtLeastOneLanguage == false)
            {
                MessageHelper.ShowErrorMessage("Specify message for at least one language");
                return false;
            }

            return true;
        }

        protected override void Save()
        {
        }
    }
}
