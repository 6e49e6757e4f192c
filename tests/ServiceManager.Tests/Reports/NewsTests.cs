using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.View;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class NewsTests
    {
        private static readonly LanguageCode French = new LanguageCode("fr");

        /// <summary>
        /// English is the default language and {name} the only text parameter, so every language
        /// editor lists it.
        /// </summary>
        private static readonly NewsBean Bean = new NewsBean("http://server", new[] { new NewsTextParameter("{name}") },
            new[] { new Language(LanguageCode.English, "English"), new Language(French, "French") }, LanguageCode.English);

        /// <summary>
        /// Only web links are offered to the content view models.
        /// </summary>
        private static readonly InternalLinkType[] LinkTypes = { InternalLinkType.Web };

        private static ServerConnect LoggedIn()
        {
            var path = Path.GetTempFileName();
            // The seed's dictionaries give the same two languages and one text parameter that Bean
            // holds for the unit tests.
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Create news (Server Explorer)" ] } ],
                  "objects": { "TDictionary": [ {{PlayerGroupsTests.Dictionary("DYID_LANGUAGES", "en=English", "fr=French")}},
                    {{PlayerGroupsTests.Dictionary("DYID_NEWS_TEXT_PARAMETERS", "p1={name}")}} ] }
                }
                """);

            return PlayerGroupsTests.LoggedIn(path);
        }

        [Fact]
        public async Task CreatedNewsIsKeptByTheServerAndReadBack()
        {
            var server = LoggedIn();
            var viewModel = NewsViewModel.CreateNews(server);
            var saved = new TaskCompletionSource<bool>();
            // Saved completes the task with the save result.
            viewModel.Saved += saved.SetResult;

            // Short-and-full text is chosen before filling, since each format has its own
            // localized view models.
            viewModel.SelectedContentViewModel = viewModel.ContentViewModels.Single(content => content.NewsContentFormat == NewsContentFormat.ShortFullText);
            // Only French is filled, leaving the English default empty.
            var french = (ShortFullNewsLocalizedContentViewModel)viewModel.SelectedContentViewModel.LocalizedContentViewModels.Single(language => language.LanguageCode == French);
            Assert.Equal(new[] { "{name}" }, french.ShortTextViewModel.Parameters);
            french.ShortTextViewModel.Text = "Tournoi {name}";
            french.FullTextViewModel.Text = "Ce soir";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // The news is read back by the id the save assigned, so this sees what was stored.
            var content = (await new NewsRepository(server).Get(viewModel.NewsId)).Value;
            // English had no text and is not stored.
            var back = (LocalizedShortFullNewsContent)Assert.Single(content.LocalizedContent);
            Assert.Equal(NewsContentFormat.ShortFullText, content.ContentFormat);
            Assert.Equal((French, "Tournoi {name}", "Ce soir"), (back.LanguageCode, back.ShortText, back.FullText));
        }

        [Fact]
        public void NewsWithoutAnyFilledLanguageIsRefused()
        {
            var viewModel = NewsViewModel.CreateNews(LoggedIn());

            // With no language filled, validation fails and marks the default-language tab with
            // errors.
            Assert.False(viewModel.Validate());
            Assert.True(viewModel.SelectedContentViewModel.DefaultLanguageLocalizedContentViewModel.ShowErrorsInTab);
        }

        [Fact]
        public void TextNewsGivesOnlyTheFilledLanguagesAndNeedsOne()
        {
            var viewModel = new TextNewsContentViewModel();
            viewModel.Init(Bean, LinkTypes);

            Assert.Equal(NewsContentFormat.Text, viewModel.NewsContentFormat);
            Assert.All(viewModel.LocalizedContentViewModels, language => Assert.Equal(new[] { "{name}" }, language.TextViewModel.Parameters));
            // The whole content is validated first, and the default language's own check still
            // fails while nothing is filled.
            viewModel.Validate();
            Assert.False(viewModel.DefaultLanguageLocalizedContentViewModel.Validate());
            Assert.True(viewModel.DefaultLanguageLocalizedContentViewModel.ShowErrorsInTab);

            // English holds whitespace only, so it counts as empty.
            viewModel.SetContent(new TextNewsContent(new[] { new LocalizedTextNewsContent(French, "Bonjour"), new LocalizedTextNewsContent(LanguageCode.English, "  ") }));
            var content = viewModel.GetContent();

            Assert.Equal(NewsContentFormat.Text, content.ContentFormat);
            // Only French is returned.
            Assert.Equal("Bonjour", ((LocalizedTextNewsContent)Assert.Single(content.LocalizedContent)).Text);
            Assert.Equal(French, content.LocalizedContent[0].LanguageCode);
            Assert.True(viewModel.Validate());
            // With French as the only filled language, it becomes the default-language view model
            // and validation passes.
            Assert.Equal(French, viewModel.DefaultLanguageLocalizedContentViewModel.LanguageCode);
            Assert.True(viewModel.DefaultLanguageLocalizedContentViewModel.Validate());
        }

        [Fact]
        public void ShortFullNewsIsFilledByItsShortTextOnly()
        {
            var viewModel = new ShortFullNewsContentViewModel();
            viewModel.Init(Bean, LinkTypes);
            var english = viewModel.LocalizedContentViewModels.Single(language => language.LanguageCode == LanguageCode.English);

            // A full text alone does not count as filled content.
            english.FullTextViewModel.Text = "Full";
            Assert.Empty(viewModel.GetContent().LocalizedContent);

            // Once the short text is set, the language is kept with both texts.
            english.ShortTextViewModel.Text = "Short";
            var content = (LocalizedShortFullNewsContent)Assert.Single(viewModel.GetContent().LocalizedContent);

            Assert.Equal(("Short", "Full"), (content.ShortText, content.FullText));
        }

        [Fact]
        public void ShortFullTransportTrimsTextsAndComesBack()
        {
            var links = new BLMessageInternalLinkTypes();
            // The short text has spaces around it, and the full text is whitespace only.
            var localized = new LocalizedShortFullNewsContent(French, " Court ") { FullText = "   " };
            var transport = ShortFullNewsContentTransportConverter.CreateTransport(new ShortFullNewsContent(new[] { localized }), links);

            // Trimming leaves "Court", and the whitespace-only full text becomes null rather than
            // empty.
            Assert.Equal("Court", transport.localizedContent[0].shortText);
            Assert.Null(transport.localizedContent[0].fullText);

            // Converting back keeps the language and short text and gives no full-text links for
            // the null text.
            var back = ShortFullNewsContentTransportConverter.CreateFromTransport(transport, links).LocalizedContent.Single();

            Assert.Equal((French, "Court"), (back.LanguageCode, back.ShortText));
            Assert.Empty(back.FullTextLinks);
        }

        [Fact]
        public void LinkSelectionGivesTheLinkOfTheSelectedType()
        {
            var selection = new InternalLinksSelectionViewModel(new InternalLinkViewModelFactory(null, null));
            // The order given here is the order of InternalLinkViewModels, so index 0 below is the
            // web link.
            selection.Init(new[] { InternalLinkType.Web, InternalLinkType.Tournament });

            // Setting a tournament link selects the tournament view model and carries over its id.
            selection.SetInternalLink(new TournamentInternalLink(new Com.Torsatra.ServiceManager.BizLogic.BLBaseGUID("t1")) { Name = "Cup" });

            var link = Assert.IsType<TournamentInternalLink>(selection.SelectedInternalLinkViewModel.GetLink());
            Assert.Equal("t1", link.TournamentId.Value);

            // Switching to the web view model and setting a URL yields a URL link instead.
            selection.SelectedInternalLinkViewModel = selection.InternalLinkViewModels[0];
            selection.SelectedInternalLinkViewModel.Url = "https://example.org/promo";
            Assert.Equal("https://example.org/promo", Assert.IsType<UrlInternalLink>(selection.SelectedInternalLinkViewModel.GetLink()).Url);
        }
    }
}
