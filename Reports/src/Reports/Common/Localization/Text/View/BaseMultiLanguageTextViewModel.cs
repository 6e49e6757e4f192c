/*
 * Base for multi-language text editors that exchange their content as a dictionary from language
 * code to text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal abstract class BaseMultiLanguageTextViewModel<T> : ContentViewModel<T> 
        where T : LocalizedContentViewModel, ILocalizedTextViewModel
    {
        /// <summary>
        /// Languages without a dictionary entry keep their current text, and keys with no matching
        /// tab are ignored. The re-sort afterwards moves filled tabs ahead and may change which tab
        /// is the default.
        /// </summary>
        public void SetContent(IReadOnlyDictionary<LanguageCode, String> texts)
        {
            foreach (var localizedContentViewModel in LocalizedContentViewModels)
            {
                var languageCode = localizedContentViewModel.LanguageCode;
                if (texts.ContainsKey(languageCode))
                {
                    localizedContentViewModel.Text = texts[languageCode];
                }
            }

            SortContentViewModels();
        }

        /// <summary>
        /// Only filled tabs are returned, so languages whose text was cleared drop out of the
        /// dictionary.
        /// </summary>
        public Dictionary<LanguageCode, String> GetContent()
            => GetFilledLocalizedContentViewModels().ToDictionary(viewModel => viewModel.LanguageCode,
                viewModel => viewModel.Text);
    }
}
