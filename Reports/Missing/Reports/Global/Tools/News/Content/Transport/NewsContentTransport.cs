/*
 * Declares the wire shapes of a news item: two optional content blocks, each an array of
 * per-language entries. Every entry carries a TLanguage, its text and TInternalLink arrays, and
 * the short-full format keeps separate links for its short and full text.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A news item: the content of its format is set, the other is null.
    /// </summary>
    public class TNews : TBaseObject
    {
        /// <summary>
        /// When both blocks are set, NewsRepository.Get reads textContent and ignores
        /// shortFullContent.
        /// </summary>
        public TTextNewsContent textContent;

        public TShortFullNewsContent shortFullContent;
    }

    public class TTextNewsContent
    {
        public TLocalizedTextNewsContent[] localizedContent;
    }

    public class TLocalizedTextNewsContent
    {
        public TLanguage language;

        public string text;

        public TInternalLink[] links;
    }

    public class TShortFullNewsContent
    {
        public TLocalizedShortFullNewsContent[] localizedContent;
    }

    public class TLocalizedShortFullNewsContent
    {
        public TLanguage language;

        public string shortText;

        public TInternalLink[] shortTextLinks;

        public string fullText;

        public TInternalLink[] fullTextLinks;
    }
}
