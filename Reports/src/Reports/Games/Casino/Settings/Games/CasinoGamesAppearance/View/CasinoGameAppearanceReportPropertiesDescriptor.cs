/*
 * Configures how the properties of a CasinoGameAppearanceReport are displayed: Games and CasinoTab
 * render through named templates from CasinoGameAppearanceResources.xaml, and Total is colored by
 * FormatTotal.
 */
using System.Drawing;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.UIComponents;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View
{
    internal class CasinoGameAppearanceReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<CasinoGameAppearanceReport> {
        /// <summary>
        /// These keys are passed to HasValueTemplateKey in Configure.
        /// </summary>
        public static string ImageListTemplate => "ImageListTemplate";
        public static string CasinoTabTemplate => "CasinoTabTemplate";
        public override void Configure() {
            WithProperty(report => report.Games).HasResourceName("CasinoGameAppearanceResources.xaml").HasValueTemplateKey(ImageListTemplate);
            WithProperty(report => report.CasinoTab).HasResourceName("CasinoGameAppearanceResources.xaml").HasValueTemplateKey(CasinoTabTemplate);
            WithProperty(report => report.Total).HasColorFormatter(FormatTotal);
        }

        private static Color? FormatTotal(int value) {
            // A zero total is shown in gray, e.g. 0 gives GrayColor; any other value returns null,
            // so no color is set.
            return value == 0 ? UserColors.GrayColor : (Color?) null;
        }
    }
}
