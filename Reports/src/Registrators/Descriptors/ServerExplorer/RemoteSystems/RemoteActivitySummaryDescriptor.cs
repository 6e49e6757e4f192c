/*
 * Describes the transfers and activities summary report for remote systems. It loads
 * BLRemoteActivitySummary rows through GET_REMOTE_ACTIVITY_SUMMARY and filters them with
 * BLRemoteActivitySummaryReportFilter. It has no action overrides, and RemoteSystemsFolder places
 * it just before the history report.
 */
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteActivitySummary;
using Comm = Com.Torsatra.ServiceManager.CommManagers;
using System;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems
{
    public class RemoteActivitySummaryDescriptor : ReportDescriptor, ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Transfers & activities summary"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REMOTE_ACTIVITY_SUMMARY; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRemoteActivitySummary); }
        }

        public override Type FilterReportType
        {
            get { return typeof(BLRemoteActivitySummaryReportFilter); }
        }       

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            // A new PermissionsInfo is created on every read, built from a literal that matches
            // the title plus "(Server Explorer)".
            get { return new ReportsBase.Permissions.PermissionsInfo("Transfers & activities summary (Server Explorer)"); }
        }        
    }
}
