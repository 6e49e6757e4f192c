/*
 * Converts plain-text news content to and from transport by mapping each per-language entry
 * through LocalizedTextNewsContentTransportConverter, keeping the order.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.Trasnsport
{
  static class TextNewsContentTransportConverter
  {
    public static TextNewsContent CreateFromTransport(TTextNewsContent tTextNewsContent,
      BLMessageInternalLinkTypes internalLinkTypes)
    {
      // A null transport array becomes a null list handed to the TextNewsContent constructor; an
      // empty one becomes an empty list.
      var localizedContent = tTextNewsContent.localizedContent?.Select(content =>
        LocalizedTextNewsContentTransportConverter.CreateFromTransport(content, internalLinkTypes)).ToList();
      return new TextNewsContent(localizedContent);
    }
    
    public static TTextNewsContent CreateTransport(TextNewsContent textNewsContent, BLMessageInternalLinkTypes internalLinkTypes)
    {
      return new TTextNewsContent
      {
        localizedContent = textNewsContent.LocalizedContent.Select(content =>
          LocalizedTextNewsContentTransportConverter.CreateTransport(content, internalLinkTypes)).ToArray()
      };
    }
  }
}
