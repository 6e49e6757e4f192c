/*
 * Implements the short-and-full news format. The content class tags itself ShortFullText, and each
 * language entry holds a fixed short text, a settable full text, and a separate link list for each
 * of the two texts.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull
{
    /// <summary>
    /// News shown short in the list and full when opened, one LocalizedShortFullNewsContent per language.
    /// </summary>
    internal class ShortFullNewsContent : NewsContent<LocalizedShortFullNewsContent>
    {
        public ShortFullNewsContent(IReadOnlyList<LocalizedShortFullNewsContent> localizedContent)
            : base(localizedContent)
        {
        }

        public override NewsContentFormat ContentFormat => NewsContentFormat.ShortFullText;
    }

    internal class LocalizedShortFullNewsContent : LocalizedContent
    {
        /// <summary>
        /// Owned by the instance and refilled in place by the setters, so the list objects never
        /// change.
        /// </summary>
        private readonly List<InternalLink> shortTextLinks = new List<InternalLink>();
        private readonly List<InternalLink> fullTextLinks = new List<InternalLink>();

        public LocalizedShortFullNewsContent(LanguageCode languageCode, string shortText)
            : base(languageCode)
        {
            // Only the short text is required when the object is built; FullText stays null until
            // it is set.
            ShortText = shortText;
        }

        public string ShortText { get; }

        public string FullText { get; set; }

        /// <summary>
        /// AsReadOnly wraps the live list, so a view taken earlier shows the links after later Set
        /// calls, and callers cannot add links through it.
        /// </summary>
        public IReadOnlyList<InternalLink> ShortTextLinks => shortTextLinks.AsReadOnly();

        public IReadOnlyList<InternalLink> FullTextLinks => fullTextLinks.AsReadOnly();

        public void SetShortTextLinks(IReadOnlyList<InternalLink> links)
        {
            // Clearing and then adding copies the given links in place of the old ones. A null
            // argument makes AddRange throw ArgumentNullException after the old links are already
            // gone.
            shortTextLinks.Clear();
            shortTextLinks.AddRange(links);
        }

        public void SetFullTextLinks(IReadOnlyList<InternalLink> links)
        {
            fullTextLinks.Clear();
            fullTextLinks.AddRange(links);
        }
    }
}
