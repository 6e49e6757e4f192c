/*
 * Base for an appearance section holding only the Enabled flag, which can be set directly, read
 * from a transport section, or written back into one.
 */
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    public abstract class BLGameClientAppearanceSection
    {
        protected BLGameClientAppearanceSection() { }

        protected BLGameClientAppearanceSection(bool enabled)
        {
            Enabled = enabled;
        }

        protected BLGameClientAppearanceSection(TGameClientAppearanceSection transport)
        {
            Enabled = transport.enabled;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Overwrites the transport's enabled flag with this section's current value.
        /// </summary>
        protected void InitTransport(TGameClientAppearanceSection transport)
        {
            transport.enabled = Enabled;
        }
        
    }
}
