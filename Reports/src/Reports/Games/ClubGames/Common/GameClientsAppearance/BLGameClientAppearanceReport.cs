/*
 * Report row for one face's game client appearance, showing the face name and whether its settings
 * are "Custom" or "Default". The result depends on whether any of the six transport sections is
 * enabled, and a face whose sections are all disabled is also marked Disabled.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    [ClassVersion("1.6")]
    internal class BLGameClientAppearanceReport : BLReportBase
    {

        protected BLGameClientAppearanceReport(TGameClientAppearance transport, IServer server)
            : base(transport, server)
        {
            // Only a null face is replaced by the resource text; an empty face stays empty in Face
            // but is still reported as "Default".
            Face = transport.face ?? Resources.DEFAULT;
            if (string.IsNullOrEmpty(transport.face))
                Appearance = "Default";
            else
            {
                // A named face with every section disabled is shown as "Default" and flagged
                // Disabled.
                if (IsEnabledUseFaceSettings(transport))
                    Appearance = "Custom";
                else
                {
                    Appearance = "Default";
                    Disabled = true;
                }
            }
        }

        protected BLGameClientAppearanceReport() { }

        /// <summary>
        /// True as soon as at least one of the six transport sections is enabled.
        /// </summary>
        private static bool IsEnabledUseFaceSettings(TGameClientAppearance transport)
        {
            return transport.gamesFilterAppearance.enabled ||
                   transport.gamesInListHighlighting.enabled ||
                   transport.myGamesHighlighting.enabled ||
                   transport.otherAppearanceSettings.enabled ||
                   transport.tournamentStatusColoring.enabled ||
                   transport.tileImageHighlighting.enabled;
        }

        [CommonCategory]
        [DisplayText(nameof(BaseResources.Face))]
        public string Face { get; }

        [CommonCategory]
        [DisplayText(nameof(BaseResources.Appearance))]
        public string Appearance { get; }

        public bool Disabled { get; }

        public override string GetCaption()
        {
            return "Game client appearance";
        }

        /// <summary>
        /// Sets the display order of the report's properties: Face first, then Appearance.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[]
            {
                nameof(Face),
                nameof(Appearance)
            };
        }
    }
}
