/*
 * Defines four row actions for requested reports: download as CSV, download as XLS, cancel the
 * request, and delete. Each one only hands PlaceholderRowAction its text and adds nothing else.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport
{
    public class DownloadAsCsvRequestedReportAction : PlaceholderRowAction
    {
        public DownloadAsCsvRequestedReportAction()
            : base("Download as CSV")
        {
        }
    }

    public class DownloadXlsRequestedReportAction : PlaceholderRowAction
    {
        public DownloadXlsRequestedReportAction()
            : base("Download as XLS")
        {
        }
    }

    public class CancelRequestedAction : PlaceholderRowAction
    {
        public CancelRequestedAction()
            : base("Cancel request")
        {
        }
    }

    public class DeleteRequestedReportAction : PlaceholderRowAction
    {
        public DeleteRequestedReportAction()
            : base("Delete requested report")
        {
        }
    }
}
