/*
 * An appearance section's display name, tooltip and visibility, all fixed at construction and
 * read-only afterwards.
 */
using Com.Torsatra.ServiceManager.Reports.Properties;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class AppearanceSection
    {
        public AppearanceSection(string nameSection, string tooltip, bool visible)
        {
            NameSection = nameSection;
            Tooltip = tooltip;
            Visible = visible;
        }

        public string NameSection { get; }

        public string Tooltip { get; }

        public bool Visible { get; }
    }
}
