/*
 * Builds business objects for player notifications and their sending history from server transport
 * records, and converts notifications back. Images come from file storage asynchronously, so both
 * Create paths are async, while ConvertToTransport runs synchronously. Notification types, link
 * types and image type ids are translated against constants from the per-server session cache. The
 * two instance converters hold a record and a server until CreateAsync is called, and the static
 * image converter is shared by both.
 */
using Com.Torsatra.ServiceManager.TransportLayer;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport
{
  /// <summary>
  /// Stores the history record and server without converting anything until CreateAsync runs.
  /// </summary>
  internal class NotificationHistoryItemTransportConverter
  {
    private readonly TPlayerNotificationSendingHistoryItem notificationHistoryItem;
    private readonly IServer server;

    public NotificationHistoryItemTransportConverter(TPlayerNotificationSendingHistoryItem notificationHistoryItem, IServer server)
    {
      this.notificationHistoryItem = notificationHistoryItem;
      this.server = server;
    }

    public Task<NotificationHistoryItem> CreateAsync()
    {
      return CreateAsync(this.notificationHistoryItem, this.server);
    }

    private static async Task<NotificationHistoryItem> CreateAsync(TPlayerNotificationSendingHistoryItem transport, IServer server)
    {
      var startedDate = TLConverterBase.GetDateTime(transport.startedDate);
      var (icon, image) = await PlayerNotificationImageTransportConverter.CreateAsync(transport.images, server);
      // Players stays null rather than empty when the record has no player array.
      var players = transport.players?.Select(player => player.login).ToList();
      var typeEnumConverter = new PlayerNotificationTypeEnumConverter(SessionDataCache.Instance[server].Constants.PlayerNotificationType);
      var types = typeEnumConverter.CreateEnumList(transport.types);
      // ToDictionary throws if two texts resolve to the same language, and a null texts array
      // throws as well.
      var linkData = transport.texts
        .ToDictionary(item => item.language.Create(), item => item.text);
      // Only texts with an internal link get an entry, so Links can have fewer keys than Messages.
      var linkCaptionData = transport.texts
        .Where(item => item.internalLink != null)
        .ToDictionary(item => item.language.Create(), item => new InternalLinkCaptionData(item.internalLink, server));
      return new NotificationHistoryItem(icon, image, startedDate, types)
      {
        Clicks = transport.numberOfClicks,
        Views = transport.numberOfViews,
        Players = players,
        RuleName = transport.ruleName,
        Messages = linkData,
        Links = linkCaptionData
      };
    }
  }

  public static class PlayerNotificationImageTransportConverter
  {
    /// <summary>
    /// Returns the icon and picture chosen by the image-type ids in the server constants. Any image
    /// under another type id is looked up but never awaited.
    /// </summary>
    public static async Task<(FileStorageItem Icon, FileStorageItem Picture)> CreateAsync(this TPlayerNotificationImage[] transport, IServer server)
    {
      var constants = SessionDataCache.Instance[server].Constants;
      var imageTypes = constants.PlayerNotificationImageTypeIds;
      // A null image array gives an empty dictionary, and two images with the same type make
      // ToDictionary throw.
      var images = transport?.ToDictionary(image => TLConverterBase.GetBaseGUID(image.imageType), image => FileStorageItemTransportConverter.CreateAsync(image.contentOrId, server))
        ?? new Dictionary<BLBaseGUID, Task<FileStorageItem>>();
      // A missing icon or picture becomes a FileStorageItem built from null, so neither tuple
      // member is null.
      var iconItem = images.TryGetValue(imageTypes.Icon, out var iconTask)
        ? await iconTask
        : new FileStorageItem(null);
      var image = images.TryGetValue(imageTypes.Picture, out var imageTask)
        ? await imageTask
        : new FileStorageItem(null);
      return (iconItem, image);
    }

    public static TPlayerNotificationImage[] ConvertToTransport(FileStorageItem icon, FileStorageItem picture, IServer server)
    {
      var constants = SessionDataCache.Instance[server].Constants;
      var imageTypes = constants.PlayerNotificationImageTypeIds;
      var images = new Dictionary<BLBaseGUID, FileStorageItem>();
      // Null items and items with null Bytes are left out, so the result can be an empty array but
      // never null.
      if (icon?.Bytes != null)
        images.Add(imageTypes.Icon, icon);
      if (picture?.Bytes != null)
        images.Add(imageTypes.Picture, picture);
      return images
        .Select(ConvertImageToTransport)
        .ToArray();
    }

    private static TPlayerNotificationImage ConvertImageToTransport(KeyValuePair<BLBaseGUID, FileStorageItem> image)
    {
      if (image.Value == null)
        return null;
      return new TPlayerNotificationImage
      {
        imageType = TLConverter.PrepareGuid(image.Key),
        contentOrId = FileStorageItemTransportConverter.ConvertToTransport(image.Value)
      };
    }
  }

  /// <summary>
  /// Holds one notification record and its server until CreateAsync is called.
  /// </summary>
  internal class PlayerNotificationTransportConverter
  {
    private readonly TPlayerNotification playerNotification;
    private readonly IServer server;

    public PlayerNotificationTransportConverter(TPlayerNotification playerNotification, IServer server)
    {
      this.playerNotification = playerNotification;
      this.server = server;
    }

    public Task<PlayerNotification> CreateAsync()
    {
      return CreateAsync(this.playerNotification, this.server);
    }

    private static async Task<PlayerNotification> CreateAsync(TPlayerNotification transport, IServer server)
    {
      var id = TLConverterBase.GetBaseGUID(transport.guid);
      var types = GetTypes(transport.types, server);
      var filter = transport.filter.Create(server);
      var schedule = transport.schedule.Create(server);
      // The image download is awaited after the filter and schedule are converted, and before the
      // texts are.
      var (icon, picture) = await PlayerNotificationImageTransportConverter.CreateAsync(transport.images, server);
      var texts = transport.texts.Create(server);
      return new PlayerNotification(id, types, filter, schedule, icon, picture, texts);
    }

    private static IReadOnlyList<PlayerNotificationType> GetTypes(TGuid[] types, IServer server)
    {
      // A null or empty type list defaults to one type: for example, types = [] gives [Tables].
      if (types == null || types.Length == 0)
        return new[] { PlayerNotificationType.Tables };
      var constants = SessionDataCache.Instance[server].Constants;
      var idConverter = new PlayerNotificationTypeEnumConverter(constants.PlayerNotificationType);
      return idConverter.CreateEnumList(types);
    }

    public static TPlayerNotification ConvertToTransport(PlayerNotification playerNotification, IServer server)
    {
      // The same PlayerNotificationType constants as in GetTypes map the enum values back to ids.
      var constants = SessionDataCache.Instance[server].Constants;
      var playerNotificationIdConverter = new PlayerNotificationTypeEnumConverter(constants.PlayerNotificationType);
      var transport = new TPlayerNotification();
      transport.guid = TLConverter.PrepareGuid(playerNotification.Id);
      transport.filter = FilterTransportConverter.ConvertToTransport(playerNotification.Filter);
      // Images without bytes are dropped, so a notification with neither image sends an empty
      // images array.
      transport.images = PlayerNotificationImageTransportConverter.ConvertToTransport(playerNotification.Icon, playerNotification.Picture, server);
      transport.schedule = ScheduleTransportConverter.ConvertToTransport(playerNotification.Schedule, server);
      transport.texts = playerNotification.Messages.ConvertToTransport(server);
      transport.types = TLConverter.PrepareGuidArray(playerNotificationIdConverter.CreateIdsList(playerNotification.Types));
      return transport;
    }
  }
}
