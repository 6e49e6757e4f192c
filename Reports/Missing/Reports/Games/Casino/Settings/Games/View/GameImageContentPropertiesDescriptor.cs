/*
 * Property descriptor for an ImageData value, shown with the template keyed GameImageTemplate (the
 * key is its own name) from CasinoGamesResources.xaml.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Base.Property;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View
{
    internal class GameImageContentPropertiesDescriptor : ReportPropertyDescriptor<ImageData>
    {
        public static string GameImageTemplate => nameof(GameImageTemplate);

        public GameImageContentPropertiesDescriptor()
        {
            HasResourceName("CasinoGamesResources.xaml");
            HasValueTemplateKey(GameImageTemplate);
        }
    }
}
