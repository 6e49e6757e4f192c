/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Import
 * data".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.ImportOperations
{
    public class ImportDataAction : PlaceholderAction
    {
        public ImportDataAction()
            : base("Import data")
        {
        }
    }
}
