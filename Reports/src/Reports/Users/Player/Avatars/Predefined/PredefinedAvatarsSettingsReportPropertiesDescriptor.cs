/*
 * Configures how the predefined settings report's properties are displayed. StatusName and Total
 * get a formatter that blanks them for deleted packs. Avatars gets a list descriptor that renders
 * avatar content.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined
{
    class PredefinedAvatarsSettingsReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<PredefinedAvatarsSettingsReport>
    {
        public override void Configure()
        {
            WithProperty(report => report.StatusName)
                .HasValueFormatter<string>(FormatValue);

            WithProperty(report => report.Total)
                .HasValueFormatter<string>(FormatValue);

            SetPropertyDescriptor(report => report.Avatars, new AvatarContentListReportPropertyDescriptor());
        }

        /// <summary>
        /// Returns an empty string when the report's Status is Deleted and otherwise
        /// value.ToString(); for example, a Total of 12 on a deleted pack shows as blank.
        /// </summary>
        private static string FormatValue<T>(T value, PredefinedAvatarsSettingsReport report)
        {
            return report.Status == AvatarsPackStatus.Deleted ? string.Empty : value.ToString();
        }
    }
}
