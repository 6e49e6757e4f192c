/*
 * Describes how BLGameClientAppearanceReport rows are shown: the Appearance column gets a colour
 * formatter that greys out disabled entries.
 */
using System.Drawing;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.UIComponents;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class GameClientAppearanceReportPropertiesDescriptor :
        ReportObjectPropertiesDescriptor<BLGameClientAppearanceReport>
    {
        public override void Configure()
        {
            HasDoNotCollapseRow();

            WithProperty(gameClientAppearanceReport => gameClientAppearanceReport.Appearance)
                .HasColorFormatter(FormatColor, null);
        }

        private static Color? FormatColor(BLGameClientAppearanceReport appearance)
        {
            // Returning null for enabled entries means no colour override is chosen here.
            return appearance.Disabled ? UserColors.GrayColor : (Color?)null;
        }
    }
}
