/*
 * Describes the transfers and activities history report for remote systems. It loads
 * BLRemoteActivityHistory rows through GET_REMOTE_ACTIVITY_HISTORY and filters them with
 * BLRemoteActivityHistoryFilter. It defines no actions of its own, and RemoteSystemsFolder lists
 * it last.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteActivity;
using Comm = Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems
{
    public class RemoteActivityHistorDescriptor : ReportsBase.Descriptors.ReportDescriptor, ReportsBase.Descriptors.ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Transfers & activities history"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REMOTE_ACTIVITY_HISTORY; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRemoteActivityHistory); }
        }

        public override Type FilterReportType
        {
            get { return typeof(BLRemoteActivityHistoryFilter); }
        }       

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            // The permission literal adds the "(Server Explorer)" suffix to the title. Changing
            // the title does not update it.
            get { return new ReportsBase.Permissions.PermissionsInfo("Transfers & activities history (Server Explorer)"); }
        }        
    }
}
