/*
 * Converts whole short-plus-full news content, a list of per-language entries, to and from
 * transport by handing each entry to LocalizedShortFullNewsContentTransportConverter, keeping the
 * original order.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.Transport
{
  static class ShortFullNewsContentTransportConverter
  {
    public static ShortFullNewsContent CreateFromTransport(TShortFullNewsContent tShortFullNewsContent,
      BLMessageInternalLinkTypes internalLinkTypes)
    {
      // A null localizedContent array gives a null list, which goes to the ShortFullNewsContent
      // constructor unchanged; an empty array gives an empty list.
      var localizedContent = tShortFullNewsContent.localizedContent?.Select(content =>
        LocalizedShortFullNewsContentTransportConverter.CreateFromTransport(content, internalLinkTypes)).ToList();
      return new ShortFullNewsContent(localizedContent);
    }
    
    public static TShortFullNewsContent CreateTransport(ShortFullNewsContent shortFullNewsContent,
      BLMessageInternalLinkTypes internalLinkTypes)
    {
      return new TShortFullNewsContent
      {
        localizedContent = shortFullNewsContent.LocalizedContent
          .Select(content => LocalizedShortFullNewsContentTransportConverter.CreateTransport(content, internalLinkTypes)).ToArray()
      };
    }
  }
}
