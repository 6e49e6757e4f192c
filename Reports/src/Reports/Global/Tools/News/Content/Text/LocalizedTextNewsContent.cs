/*
 * Holds one language's plain-text news: a text that can never be null and a list of internal links
 * that is replaced as a whole.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text
{
  class LocalizedTextNewsContent : LocalizedContent
  {
    readonly List<InternalLink> links;
    string text;

    public LocalizedTextNewsContent(LanguageCode languageCode, string text)
      : base(languageCode)
    {
      links = new List<InternalLink>();
      Text = text;
    }

    /// <summary>
    /// Each read returns a read-only wrapper over the live list, so a later SetLinks is visible
    /// through it.
    /// </summary>
    public IReadOnlyList<InternalLink> Links => links.AsReadOnly();

    public void SetLinks(IReadOnlyList<InternalLink> links)
    {
      this.links.Clear();
      this.links.AddRange(links);
    }
    
    public string Text
    {
      get => text;
      set => text = value ?? throw new ArgumentNullException(nameof(Text));
    }
  }
}
