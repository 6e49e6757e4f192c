/*
 * Describes the statistics report. BLStatisticsReport rows are loaded through
 * LIST_PLAYER_STATISTICS and filtered by BLStatisticsReportFilter. Row actions let the user export
 * data, stop or resume statistics, or delete them. RequestedReportsFolder places this descriptor
 * second.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.Report;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.ExportData;
using Comm = Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RequestedReports
{
    public class StatisticsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Statistics"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.LIST_PLAYER_STATISTICS; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLStatisticsReport); }
        }

        public override Type FilterReportType
        {
            get { return typeof(BLStatisticsReportFilter); }
        }
        
        public override PermissionsInfo PermissionsInfo
        {
            // Unlike the other descriptors, this one passes the permission name inside a string
            // array, which uses the PermissionsInfo overload that takes a set of names.
            get { return new PermissionsInfo(new string[] { "Statistics (Server Explorer)" }); }
        }

        public override System.Collections.Generic.IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Each action is in its own group, with a separator between each pair. The array
                // ends with a trailing comma, which C# accepts.
                return new ITreeConfigActionItem[] { new ExportDataAction(),
                                                     new ActionSeparator(),
                                                     new StopStatisticsAction(),
                                                     new ActionSeparator(),
                                                     new ResumeStatisticsAction(),
                                                     new ActionSeparator(),
                                                     new DeleteStatisticsAction(),
                                                     };
            }
        }
    }
}
