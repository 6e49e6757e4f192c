/*
 * Converts a named email template both ways between its transport form and an id with a display
 * name; the id goes through the GUID converters and the name is copied as it is.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    /// <summary>
    /// An email template chosen by id, with its name for display.
    /// </summary>
    public class BLNamedEmailTemplate
    {
        public BLNamedEmailTemplate(TNamedEmailTemplate transport)
        {
            Id = TLConverterBase.GetBaseGUID(transport.id);
            Name = transport.name;
        }

        public BLBaseGUID Id { get; }

        public string Name { get; }

        public TNamedEmailTemplate CreateTransport()
        {
            return new TNamedEmailTemplate { id = TLConverter.PrepareGuid(Id), name = Name };
        }
    }
}
