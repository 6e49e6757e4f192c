/*
 * Declares the "Import players" action, a PlaceholderAction that only passes its caption to the
 * base.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Import
{
    public class ImportPlayersAction : PlaceholderAction
    {
        public ImportPlayersAction()
            : base("Import players")
        {
        }
    }
}
