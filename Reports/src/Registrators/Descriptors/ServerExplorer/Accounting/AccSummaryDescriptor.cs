/*
 * Describes the accounting "Summary" report, which AccountingFolder places first, ahead of its
 * first separator. It loads through GET_ACC_SUMMARY into BLAccSummary with a BLAccountingFilter.
 * Unlike the other accounting descriptors here, it overrides IsShowAsCard to true.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.Summary;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccSummaryDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Summary"); }
        }

        /// <summary>
        /// Among these descriptors, only this one and ServerSummaryInfoDescriptor override this
        /// property. The other accounting reports keep whatever value the base class supplies.
        /// </summary>
        public override bool IsShowAsCard
        { 
            get { return (true); }
        }

        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_SUMMARY); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAccSummary)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLAccountingFilter)); }
        }


        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Summary (Server Explorer)")); }
        }
    }
}
