/*
 * Maps per-language notification texts between transport arrays and read-only lists. Each public
 * method applies a private single-item converter to every element and keeps the order. Both
 * directions read MessageInternalLinkTypes from the per-server session cache, so a link's type is
 * translated against the same table in and out.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.TransportLayer;
using InternalLinkTransportConverter = Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport.InternalLinkTransportConverter;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport
{
  internal static class MessageTextTransportConverter
    {
    private static PlayerNotificationText Create(this TPlayerNotificationText transport, IServer server)
    {
      var language = transport.language.Create();
      var constants = SessionDataCache.Instance[server].Constants;
      // The link conversion does not carry the name, so the name is copied afterwards, and only
      // when a link object came back.
      var internalLink = InternalLinkTransportConverter.Create(transport.internalLink, constants.MessageInternalLinkTypes);
      if (internalLink != null)
        internalLink.Name = transport.internalLink.name;
      return new PlayerNotificationText(language, transport.text, transport.templateId, internalLink);
    }

    public static IReadOnlyList<PlayerNotificationText> Create(this TPlayerNotificationText[] transport, IServer server)
    {
      // A null array throws inside Select, and an empty array yields an empty list.
      var messages = transport.Select(item => item.Create(server)).ToList();
      return messages;
    }

    private static TPlayerNotificationText ConvertToTransport(this PlayerNotificationText playerNotificationText, IServer server)
    {
      // The constants lookup is repeated for every text rather than passed in from the caller.
      var constants = SessionDataCache.Instance[server].Constants;
      return new TPlayerNotificationText
      {
        internalLink = InternalLinkTransportConverter.ConvertToTransport(playerNotificationText.InternalLink, constants.MessageInternalLinkTypes),
        language = playerNotificationText.LanguageCode.ConvertToTransport(),
        text = playerNotificationText.Message,
        templateId = playerNotificationText.TemplateId
      };
    }
    public static TPlayerNotificationText[] ConvertToTransport(this IReadOnlyList<PlayerNotificationText> playerNotificationTextList, IServer server)
    {
      return playerNotificationTextList
        .Select(item => item.ConvertToTransport(server))
        .ToArray();
    }
  }
}
