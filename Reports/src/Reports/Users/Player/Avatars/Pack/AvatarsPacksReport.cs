/*
 * Holds one grid row for an avatars pack, built from a list item sent by the server. The
 * constructor copies display values and also keeps the planned instants, the time-zone id and the
 * status enum. AvatarsPackExtensions.Create uses those kept values to rebuild a schedule for
 * publishing. Attributed properties become columns in the order that GetOrderProperties returns.
 * Unattributed properties are data for the actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;
using NodaTime;
using NodaTime.Extensions;
using DateTime = System.DateTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

[ClassVersion("1.0")]
public class AvatarsPacksReport : BLReportBase {
  public AvatarsPacksReport() { }

  public AvatarsPacksReport(IServer server) : base(server) { }

  public AvatarsPacksReport(TAvatarsPackListItem transport, IServer server)
      : base(transport, server) {
    // For a removed row only the base data is filled in, and every property below keeps its
    // default value.
    if (StatusState == ObjectStatus.Removed) {return;}

    AvatarsPackName = transport.name;
    // The status label comes from a server dictionary. The Status enum below is resolved from the
    // same status guid.
    StatusName = TLConverter.GetDictionaryValueByKey("DYID_AVATARS_PACK_STATUS", transport.status, server);
    Total = transport.total;

    Avatars = transport.avatars.Select(avatar => avatar.image.ToImageData(server)).ToList();

    PublishDate = transport.publishDate.GetDateTime();
    // When no planned publish date is sent, the actual publish date's instant stands in for it.
    PlannedPublishInstant = transport.plannedPublishDate?.ToInstant() ?? transport.publishDate.Value.ToInstant();

    DateTime? archiveDate = transport.archiveDate.GetDateTimeNullable();
    // The column shows the real archive date if the pack was archived, and otherwise the planned
    // one.
    ArchiveDate = archiveDate ?? transport.plannedArchiveDate.GetDateTime();
    // This stays null when no archive is planned, which gives a schedule without an archive date.
    PlannedArchiveInstant = transport.plannedArchiveDate?.ToInstant();

    LastEditDate = transport.lastEdited.GetDateTime();
    Editor = transport.lastEditor?.name;
    IsSystem = transport.system;
    TimeZoneId = transport.timezone.id;

    // Uses the same status-guid mapping as CreateAsync.
    AvatarsPackStatusEnumConverter statusConverter = new(Constants.AvatarsPackStatusIds);
    Status = statusConverter.CreateEnum(transport.status);
  }

  [CommonCategory]
  [DisplayText("Avatars pack ID")]
  public BLBaseGUID AvatarsPackId => Guid;

  [CommonCategory]
  [DisplayText("Avatars pack name")]
  public string AvatarsPackName { get; }

  [CommonCategory]
  [DisplayText("Status")]
  public string StatusName { get; }

  [CommonCategory]
  [DisplayText("Total")]
  public int Total { get; }

  [CommonCategory]
  [DisplayText("Avatars")]
  [HideInCard]
  public IReadOnlyList<ImageData> Avatars { get; }

  [CommonCategory]
  [DisplayText("Publish date")]
  [DisplayFormatString("G")]
  public DateTime PublishDate { get; }

  [CommonCategory]
  [DisplayText("Archive date")]
  [DisplayFormatString("G")]
  public DateTime ArchiveDate { get; }

  [CommonCategory]
  [DisplayText("Last edit date")]
  [DisplayFormatString("G")]
  public DateTime LastEditDate { get; }

  [CommonCategory]
  [DisplayText("Editor")]
  public string? Editor { get; }

  public bool IsSystem { get; }

  public Instant PlannedPublishInstant { get; }

  public Instant? PlannedArchiveInstant { get; }

  public string TimeZoneId { get; }

  public AvatarsPackStatus Status { get; }

  public override string GetCaption() { return "Avatars pack"; }

  public override string[] GetOrderProperties() {
    return new[] {
        nameof(AvatarsPackId), nameof(AvatarsPackName), nameof(StatusName), nameof(Total), nameof(Avatars), nameof(PublishDate), nameof(ArchiveDate),
        nameof(LastEditDate), nameof(Editor),
    };
  }
}
