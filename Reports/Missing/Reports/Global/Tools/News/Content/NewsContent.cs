/*
 * Describes news content as a format tag plus a read-only list of per-language texts of type V.
 * The interface is covariant in V, so content with a specific localized type can be used as
 * INewsContent<LocalizedContent>, which is how the news repository handles both formats.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content
{
    internal enum NewsContentFormat
    {
        Text,
        ShortFullText
    }

    internal interface INewsContent<out V> where V : LocalizedContent
    {
        NewsContentFormat ContentFormat { get; }

        IReadOnlyList<V> LocalizedContent { get; }
    }

    /// <summary>
    /// The texts of a news item in one format, one per language.
    /// </summary>
    internal abstract class NewsContent<V> : INewsContent<V> where V : LocalizedContent
    {
        protected NewsContent(IReadOnlyList<V> localizedContent)
        {
            // Keeps the list as given, with no copy or check; a null list is stored as null.
            LocalizedContent = localizedContent;
        }

        public abstract NewsContentFormat ContentFormat { get; }

        public IReadOnlyList<V> LocalizedContent { get; }
    }
}
