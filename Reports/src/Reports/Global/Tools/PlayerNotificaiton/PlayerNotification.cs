/*
 * Describes a notification being created or edited: id, target types, filter, schedule, icon,
 * picture and per-language texts. The full constructor stores the given values as they are. The
 * parameterless constructor builds a new notification with default contents and leaves Id unset.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class PlayerNotification
  {
    public PlayerNotification(BLBaseGUID id,
                              IReadOnlyList<PlayerNotificationType> types,
                              PlayerNotificationFilter filter,
                              PlayerNotificationSchedule schedule,
                              FileStorageItem icon,
                              FileStorageItem picture,
                              IReadOnlyList<PlayerNotificationText> messages)
    {
      Id = id;
      Types = types;
      Filter = filter;
      Schedule = schedule;
      Icon = icon;
      Picture = picture;
      Messages = messages;
    }

    public PlayerNotification()
    {
      // A new notification starts targeted at Tables only.
      Types = new[] {PlayerNotificationType.Tables};
      Filter = new PlayerNotificationFilter();
      Schedule = new PlayerNotificationSchedule();
      // Icon and Picture are objects built from null rather than null references, so they exist
      // even when there is no file.
      Icon = new FileStorageItem(null);
      Picture = new FileStorageItem(null);
      // The message list starts empty, so a new notification has no texts until they are added.
      Messages = new List<PlayerNotificationText>();
    }

    public BLBaseGUID Id { get; }

    public IReadOnlyList<PlayerNotificationType> Types { get; }

    public PlayerNotificationFilter Filter { get; }

    public PlayerNotificationSchedule Schedule { get; }

    public FileStorageItem Icon { get; }

    public FileStorageItem Picture { get; }

    public IReadOnlyList<PlayerNotificationText> Messages { get; }
  }
}
