/*
 * An action captioned "Import bots"; all of its behavior comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Bot.Import
{
    public class ImportBotsAction : PlaceholderAction
    {
        public ImportBotsAction()
            : base("Import bots")
        {
        }
    }
}
