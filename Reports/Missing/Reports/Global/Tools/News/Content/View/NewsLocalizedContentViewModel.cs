/*
 * Declares the contracts for news editors. A language tab loads and returns one localized content
 * of type V. A format editor exposes its caption and format, converts between its tabs and
 * INewsContent, takes link target data and validates. Both receive a NewsBean and the offered link
 * types in Init.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View
{
    /// <summary>
    /// One language's tab of a news format, editing content of type V.
    /// </summary>
    internal abstract class NewsLocalizedContentViewModel<V> : LocalizedContentViewModel
    {
        protected NewsLocalizedContentViewModel(bool alwaysShowSummaryError)
            : base(alwaysShowSummaryError)
        {
        }

        public abstract void Init(NewsBean bean, IReadOnlyCollection<InternalLinkType> linkTypes);

        public abstract void SetData(InternalLinksData internalLinksData);

        public abstract void SetLocalizedContent(V localizedNewsContent);

        public abstract V GetLocalizedContent();
    }

    /// <summary>
    /// A news format's editor, T being its language tab.
    /// </summary>
    internal interface INewsContentViewModel<out T> : IContentViewModel<T> where T : LocalizedContentViewModel
    {
        string Caption { get; }

        NewsContentFormat NewsContentFormat { get; }

        void Init(NewsBean bean, IReadOnlyCollection<InternalLinkType> linkTypes);

        /// <summary>
        /// Returns the covariant interface, so every format editor can hand back its own content
        /// type through one signature.
        /// </summary>
        INewsContent<LocalizedContent> GetContent();

        void SetContent(INewsContent<LocalizedContent> newsContent);

        void SetData(InternalLinksData internalLinksData);

        bool Validate();
    }
}
