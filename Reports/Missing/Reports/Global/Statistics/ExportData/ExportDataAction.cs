/*
 * Defines a row action with no members of its own; its constructor hands PlaceholderRowAction
 * "Export data".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.ExportData
{
    public class ExportDataAction : PlaceholderRowAction
    {
        public ExportDataAction()
            : base("Export data")
        {
        }
    }
}
