using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.View
{
    /// <summary>
    /// A new news item: its format and its text in each language of the session. Save sends the
    /// chosen format's content once at least one language is filled.
    /// </summary>
    internal class NewsViewModel : AsyncSaveViewModel
    {
        private readonly NewsRepository repository;
        private INewsContentViewModel<LocalizedContentViewModel> selectedContentViewModel;

        public NewsViewModel(NewsBean bean, NewsRepository repository)
        {
            this.repository = repository;
            ContentViewModels = new INewsContentViewModel<LocalizedContentViewModel>[] { new TextNewsContentViewModel(), new ShortFullNewsContentViewModel() };

            var linkTypes = Enum.GetValues(typeof(InternalLinkType)).Cast<InternalLinkType>().ToList();
            foreach (var contentViewModel in ContentViewModels)
            {
                contentViewModel.Init(bean, linkTypes);
            }

            selectedContentViewModel = ContentViewModels[0];
        }

        /// <summary>
        /// The text parameters are the values of the session dictionary DYID_NEWS_TEXT_PARAMETERS.
        /// </summary>
        public static NewsViewModel CreateNews(IServer server)
        {
            var sessionData = SessionDataCache.Instance[server];
            var parameters = sessionData.Dictionaries.GetDictionary("DYID_NEWS_TEXT_PARAMETERS").Values.Select(tag => new NewsTextParameter(tag)).ToList();

            return new NewsViewModel(new NewsBean(server.Url, parameters, sessionData.Languages, sessionData.Options.DefaultLanguageCode), new NewsRepository(server));
        }

        public IReadOnlyList<INewsContentViewModel<LocalizedContentViewModel>> ContentViewModels { get; }

        public INewsContentViewModel<LocalizedContentViewModel> SelectedContentViewModel
        {
            get { return selectedContentViewModel; }
            set { SetPropertyValue(ref selectedContentViewModel, value); }
        }

        /// <summary>
        /// The id the server gave the saved item.
        /// </summary>
        public BLBaseGUID NewsId { get; private set; }

        /// <summary>
        /// The content first decides whether its default language must be filled; then every
        /// language checks its own text.
        /// </summary>
        public override bool Validate()
        {
            var isValid = base.Validate() && SelectedContentViewModel.Validate();

            return SelectedContentViewModel.LocalizedContentViewModels.Aggregate(isValid, (valid, language) => language.Validate() && valid);
        }

        protected override async Task Save()
        {
            IsLoading = true;
            var result = await repository.Set(SelectedContentViewModel.GetContent());
            IsLoading = false;

            NewsId = result.Value;
            OnSave(result.IsLoaded);
        }
    }
}
