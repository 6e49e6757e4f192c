/*
 * Converts avatar packs between server transport objects, the AvatarsPack model and report grid
 * rows, plus publish arguments. CreateAsync builds a complete pack, including its avatars, and
 * resolves the status guid through the session's cached status ids. ConvertToTransport writes back
 * the id, name, schedule and avatars. Create rebuilds a pack from a grid row, so that pack has no
 * avatars. The publish-args conversion sends the selected ids with one shared archive date and
 * time zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.TimeZone.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

public static class AvatarsPackExtensions {
  public static async Task<AvatarsPack> CreateAsync(this TAvatarsPack transport, IServer server) {
    BLBaseGUID id = transport.guid.GetBaseGUID();
    AvatarsPackStatusEnumConverter statusConverter = new(SessionDataCache.Instance[server].Constants.AvatarsPackStatusIds);
    AvatarsPackStatus status = statusConverter.CreateEnum(transport.status);
    // A missing archive date stays null here, so the schedule has no archive date.
    Schedule schedule = new(transport.publishDate.Create(), transport.archiveDate.CreateNullable(), transport.timezone.Create());
    AvatarsPack pack = new(id, status, transport.name, schedule);
    // Avatars are loaded after the pack is built because their conversion is asynchronous and
    // needs the server.
    IReadOnlyList<AvatarContent> avatars = await transport.avatars.CreateListAsync(server);
    pack.SetAvatars(avatars);
    return pack;
  }

  public static TAvatarsPack ConvertToTransport(this AvatarsPack pack) {
    Schedule schedule = pack.Schedule;
    TAvatarsPack transport = new() {
        guid = pack.Id.PrepareGuid(), name = pack.Name.PrepareString(), publishDate = schedule.PublishDate.ConvertToTransport(),
        archiveDate = schedule.ArchiveDate.ConvertToTransport(), timezone = schedule.TimeZone.ConvertToTransport(),
        avatars = pack.Avatars.ConvertToTransport(),
    };
    return transport;
  }

  public static AvatarsPack Create(this AvatarsPacksReport report) {
    // The Tzdb indexer throws for an id it does not know, so the row must carry a valid IANA zone
    // id such as "Europe/Berlin".
    DateTimeZone timeZone = DateTimeZoneProviders.Tzdb[report.TimeZoneId];
    // The stored instant is moved into the pack's own zone. For example, 12:00Z in Europe/Berlin
    // during summer time becomes a local 14:00.
    LocalDateTime publishDate = report.PlannedPublishInstant.InZone(timeZone).LocalDateTime;
    LocalDateTime? archiveDate = report.PlannedArchiveInstant?.InZone(timeZone).LocalDateTime;
    Schedule schedule = new(publishDate, archiveDate, timeZone);
    return new AvatarsPack(report.AvatarsPackId, report.Status, report.AvatarsPackName, schedule);
  }

  public static TPublishAvatarsPacksArgs ConvertToTransport(this PublishAvatarPacksArgs args) {
    return new TPublishAvatarsPacksArgs {
        guids = args.Ids.Select(TLConverter.PrepareGuid).ToArray(), archiveDate = args.ArchiveDate.ConvertToTransport(),
        timezone = args.TimeZone.ConvertToTransport(),
    };
  }
}
