/*
 * Transport shape for a tournament player row, carrying only a name.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TTournamentPlayer : TBaseObject
    {
        public string name;
    }
}
