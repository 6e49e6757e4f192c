/*
 * Describes the list of requested reports and declares RequestedReportsFolder, which holds this
 * list together with the statistics report. BLRequestedReport rows are loaded through
 * GET_REQUESTED_REPORTS and filtered by BLRequestedReportsFilter. Row actions let the user
 * download a report as CSV or XLS, view the request details, cancel a request, or delete a report.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.Report;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport;
using Comm = Com.Torsatra.ServiceManager.CommManagers;
using System;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.ViewReport;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RequestedReports
{
    public class RequestedReportsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Requested reports list"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REQUESTED_REPORTS; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRequestedReport); }
        }

        public override Type FilterReportType
        {
            get { return typeof(BLRequestedReportsFilter); }
        }
        
        public override PermissionsInfo PermissionsInfo
        {
            get { return new PermissionsInfo("Requested reports list"); }
        }

        public override System.Collections.Generic.IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Separators split the menu into four groups: downloads, details, cancellation and
                // deletion. Delete sits alone at the end.
                return new ITreeConfigActionItem[] { new DownloadAsCsvRequestedReportAction(),
                                                     new DownloadXlsRequestedReportAction(),
                                                     new ActionSeparator(),
                                                     new ViewRequestDetailsAction(),
                                                     new ActionSeparator(),
                                                     new CancelRequestedAction(),
                                                     new ActionSeparator(),
                                                     new DeleteRequestedReportAction()};
            }
        }

        /// <summary>
        /// Opening a row shows the request details, which is the third entry in ActionTree.
        /// </summary>
        public override Type DefaultActionType
        {
            get { return typeof(ViewRequestDetailsAction); }
        }
    }

    public class RequestedReportsFolder : ReportFolder
    {        
        /// <summary>
        /// The folder holds two entries and no separator: the requested reports list first, then
        /// statistics.
        /// </summary>
        public RequestedReportsFolder()
            : base("Requested reports",
                new ITreeConfigReportItem[]{new RequestedReportsDescriptor(),
                                            new StatisticsDescriptor()} )
            
        {

        }
    }
}
