/*
 * Manages one tab view model per language, keeps them in a sorted list and marks one tab as the
 * default. AddLocalizedContent must run first, either directly or through Init, which takes the
 * languages and the default code from session data. It creates the tabs and the comparer that
 * re-sorting and the filled queries depend on. Derived classes supply the tabs and push content in
 * through SetContent, which re-sorts and can move the default mark to the first filled tab.
 * Validate decides whether an empty default tab should report errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.General;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View
{
    internal abstract class ContentViewModel<T> : BaseValidateViewModel, IContentViewModel<T> 
        where T : LocalizedContentViewModel
    {
        private readonly BLSessionData sessionData;

        private LocalizedContentViewModelComparer viewModelComparer;
        private IReadOnlyList<T> localizedContentViewModels;
        private T defaultLanguageLocalizedContentViewModel;

        public ICommand SelectionChangedCommand { get; }

        protected abstract T CreateLocalizedContentViewModel();

        /// <summary>
        /// Only this constructor sets the session data that Init reads.
        /// </summary>
        protected ContentViewModel(BLSessionData sessionData) : this()
        {
            this.sessionData = sessionData;
        }

        protected ContentViewModel()
        {
            SelectionChangedCommand = new DevExpress.Mvvm.DelegateCommand<T>(SelectLocalizedContentViewModel);
        }

        public void Init()
        {
            var defaultLanguageCode = sessionData.Options.DefaultLanguageCode;
            AddLocalizedContent(sessionData.Languages, defaultLanguageCode);
        }

        public void AddLocalizedContent(IReadOnlyList<Language> languages, LanguageCode defaultLanguageCode)
        {
            // The comparer keeps the default code passed here and uses it for every later re-sort.
            viewModelComparer = new LocalizedContentViewModelComparer(defaultLanguageCode);

            var viewModels = new ObservableCollection<T>();

            foreach (var language in languages)
            {
                var viewModel = CreateLocalizedContentViewModel();
                // The default tab is assigned only when a language's code equals the default code;
                // otherwise it keeps its earlier value.
                if (language.Code == defaultLanguageCode)
                {
                    DefaultLanguageLocalizedContentViewModel = viewModel;
                    viewModel.SetLanguage(language, isDefaultLanguage: true);
                }
                else
                {
                    viewModel.SetLanguage(language, isDefaultLanguage: false);
                }

                viewModels.Add(viewModel);
            }

            LocalizedContentViewModels = viewModels.OrderBy(model => (LocalizedContentViewModel)model, viewModelComparer).ToList();
        }

        public IReadOnlyList<T> LocalizedContentViewModels
        {
            get { return localizedContentViewModels; }
            private set { SetPropertyValue(ref localizedContentViewModels, value); }
        }

        public T DefaultLanguageLocalizedContentViewModel
        {
            get { return defaultLanguageLocalizedContentViewModel; }
            private set { SetPropertyValue(ref defaultLanguageLocalizedContentViewModel, value); }
        }

        /// <summary>
        /// After sorting, the default tab becomes the first filled tab. Example: default language A
        /// is empty while English and language B are filled, so the order is A, English, B and
        /// English becomes the default tab.
        /// </summary>
        protected void SortContentViewModels()
        {
            LocalizedContentViewModels = new ObservableCollection<T>(LocalizedContentViewModels).OrderBy(model => (LocalizedContentViewModel)model, viewModelComparer).ToList();

            if (IsFilledAtLeastOneLanguage)
            {
                DefaultLanguageLocalizedContentViewModel = GetFilledLocalizedContentViewModels().First();
            }
        }

        public bool IsFilledAtLeastOneLanguage => LocalizedContentViewModels.Any(viewModel => viewModel.IsFilled);

        protected IReadOnlyList<T> GetFilledLocalizedContentViewModels()
            => LocalizedContentViewModels.Where(viewModel => viewModel.IsFilled).ToList();

        /// <summary>
        /// Receives the tab being left, which TabControlSelectionChangingEventArgsConverter
        /// extracts from a selection-changing event, and hides that tab's errors; null is ignored.
        /// </summary>
        private static void SelectLocalizedContentViewModel(T oldSelectedViewModel)
        {
            if (oldSelectedViewModel != null)
            {
                oldSelectedViewModel.ShowErrorsInTab = false;
            }
        }

        /// <summary>
        /// Each content must match an existing tab by language code, or TorsatraException is
        /// thrown. Contents handled before the failing one stay applied, and no re-sort happens in
        /// that case. When the same code appears twice, both go to the same tab and the last one
        /// wins.
        /// </summary>
        protected void SetContent<V>(IReadOnlyList<V> contents, Action<T, V> setLocalizedContent) where V : LocalizedContent
        {
            foreach (var content in contents)
            {
                var languageCode = content.LanguageCode;
                var viewModel = LocalizedContentViewModels.FirstOrDefault(contentViewModel => contentViewModel.LanguageCode == languageCode);
                if (viewModel == null)
                {
                    throw new TorsatraException($"Cant find ViewModel for language: {languageCode}");
                }

                setLocalizedContent(viewModel, content);
            }

            SortContentViewModels();
        }

        public void SetReadonly(bool isReadonly)
        {
            IsReadOnly = isReadonly;

            foreach (var viewModel in LocalizedContentViewModels)
            {
                viewModel.SetReadonly(isReadonly);
            }
        }

        /// <summary>
        /// When some language is filled, an empty default tab is excluded from validation, so its
        /// blanks are not errors. When nothing is filled, the default tab is validated so its
        /// required fields report. Base validation then gives the result.
        /// </summary>
        public override bool Validate()
        {
            if (IsFilledAtLeastOneLanguage)
            {
                if (!DefaultLanguageLocalizedContentViewModel.IsFilled)
                {
                    DefaultLanguageLocalizedContentViewModel.SetCanValidate(canValidate: false);
                }
            }
            else
            {
                DefaultLanguageLocalizedContentViewModel.SetCanValidate(canValidate: true);
            }

            return base.Validate();
        }
    }
}
