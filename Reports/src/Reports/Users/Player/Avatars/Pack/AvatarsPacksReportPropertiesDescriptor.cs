/*
 * Sets up the grid columns for pack rows. Archive dates still in the future are grayed, and the
 * avatars column uses the avatar content list descriptor.
 */
using System.Drawing;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.View;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

internal class AvatarsPacksReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<AvatarsPacksReport> {
  public override void Configure() {
    WithProperty(report => report.ArchiveDate).HasColorFormatter(FormatArchiveDate);
    SetPropertyDescriptor(report => report.Avatars, new AvatarContentListReportPropertyDescriptor());
  }

  /// <summary>
  /// Returning null keeps the default cell color. For example, an archive date set for tomorrow is
  /// shown gray.
  /// </summary>
  private static Color? FormatArchiveDate(System.DateTime archiveDate) {
    return archiveDate > TimeZoneManager.GetLocalNow() ? UserColors.GrayColor : null;
  }
}
