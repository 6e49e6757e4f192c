/*
 * Passes the caption "New player" to PlaceholderAction and adds no behaviour of its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.PersonalInfo
{
    public class NewPlayerAction : PlaceholderAction
    {
        public NewPlayerAction()
            : base("New player")
        {
        }
    }
}
