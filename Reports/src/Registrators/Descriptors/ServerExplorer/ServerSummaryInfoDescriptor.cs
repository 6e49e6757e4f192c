/*
 * Describes the root report of the Server Explorer, which ServerExplorerDescriptor.RootReport
 * returns. Unlike the accounting descriptors, it names no loading method id, hides its filter and
 * uses BLEmptyFilter. It also shows as a card and is guarded by the SM_APPLICATION_START
 * permission key rather than a title-based one. Its default action is EditServerAction, which also
 * appears in the explorer's bottom action tree.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Server;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer
{
    public class ServerSummaryInfoDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return (""); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (null); }
        }


        public override bool VisibleFilter
        {
            get { return (false); }
        }


        public override bool IsShowAsCard
        {
            get { return (true); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLServerSummaryInfo)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLEmptyFilter)); }
        }


        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("SM_APPLICATION_START")); }
        }


        public override Type DefaultActionType
        {
            get { return (typeof(EditServerAction)); }
        }
    }
}
