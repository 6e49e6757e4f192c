namespace Com.Torsatra.ServiceManager.TransportLayer
{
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
