/*
 * Plain-text news content: a list of per-language entries that reports NewsContentFormat.Text as
 * its format.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text
{
  class TextNewsContent : NewsContent<LocalizedTextNewsContent>
  {
    public TextNewsContent(IReadOnlyList<LocalizedTextNewsContent> localizedContent)
      : base(localizedContent)
    {}
    
    
    public override NewsContentFormat ContentFormat => NewsContentFormat.Text;
  }
}
