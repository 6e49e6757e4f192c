/*
 * Converts one language's plain-text news between transport and model, carrying the language, the
 * text and the internal links through the given link types.
 */
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.Trasnsport
{
  static class LocalizedTextNewsContentTransportConverter
  {
    public static LocalizedTextNewsContent CreateFromTransport(TLocalizedTextNewsContent tLocalizedTextNewsContent,
      BLMessageInternalLinkTypes internalLinkTypes)
    {
      // The constructor throws ArgumentNullException if the transport text is null, because the
      // Text setter rejects null.
      var localizedTextNewsContent =
        new LocalizedTextNewsContent(tLocalizedTextNewsContent.language.Create(), tLocalizedTextNewsContent.text);
      // SetLinks clears the empty list made by the constructor before adding the converted links.
      localizedTextNewsContent.SetLinks(tLocalizedTextNewsContent.links.Create(internalLinkTypes));
      return localizedTextNewsContent;
    }
    
    public static TLocalizedTextNewsContent CreateTransport(LocalizedTextNewsContent localizedTextNewsContent,
      BLMessageInternalLinkTypes internalLinkTypes)
    {
      return new TLocalizedTextNewsContent
      {
        language = localizedTextNewsContent.LanguageCode.ConvertToTransport(),
        text = localizedTextNewsContent.Text,
        links = localizedTextNewsContent.Links.Create(internalLinkTypes)
      };
    }
  }
}
