/*
 * Converts one language's short-plus-full news content between the transport object and the model,
 * in both directions, using the given link types for both link lists. Reading from transport
 * passes the language and short text to the constructor, then fills in the links and the full
 * text. Writing to transport runs both texts through TLConverter.PrepareString, which the reading
 * direction does not do.
 */
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.Transport
{
  static class LocalizedShortFullNewsContentTransportConverter
  {
    public static LocalizedShortFullNewsContent CreateFromTransport(TLocalizedShortFullNewsContent tLocalizedShortFullNewsContent,
      BLMessageInternalLinkTypes linkTypes)
    {
      var content = new LocalizedShortFullNewsContent(tLocalizedShortFullNewsContent.language.Create(),
        tLocalizedShortFullNewsContent.shortText);
      
      content.SetShortTextLinks(tLocalizedShortFullNewsContent.shortTextLinks.Create(linkTypes));
      content.FullText = tLocalizedShortFullNewsContent.fullText;
      content.SetFullTextLinks(tLocalizedShortFullNewsContent.fullTextLinks.Create(linkTypes));
      
      return content;
    }
    
    public static TLocalizedShortFullNewsContent CreateTransport(LocalizedShortFullNewsContent localizedShortFullNewsContent,
      BLMessageInternalLinkTypes linkTypes)
    {
      // Both link lists are converted with the same linkTypes, so the short and full text share
      // one set of link types.
      return new TLocalizedShortFullNewsContent
      {
        language = localizedShortFullNewsContent.LanguageCode.ConvertToTransport(),
        shortText = TLConverter.PrepareString(localizedShortFullNewsContent.ShortText),
        shortTextLinks = localizedShortFullNewsContent.ShortTextLinks.Create(linkTypes),
        fullText = TLConverter.PrepareString(localizedShortFullNewsContent.FullText),
        fullTextLinks = localizedShortFullNewsContent.FullTextLinks.Create(linkTypes)
      };
    }
  }
}
