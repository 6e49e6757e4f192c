/*
 * Registers the monthly spend report: rows load by calling GET_MONTHLY_SPEND, become
 * BLMonthlySpendRecord objects and need no filter, and access requires the Monthly spend
 * permission.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.MonthlySpend
{
    /// <summary>
    /// The players' monthly spend.
    /// </summary>
    public class MonthlySpendDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// Declared here rather than in MethodIdCM; nameof keeps the id's name equal to the field's
        /// name.
        /// </summary>
        public static readonly MethodId GET_MONTHLY_SPEND = new MethodId(nameof(GET_MONTHLY_SPEND), "Get monthly spend");

        public override string Title => "Monthly spend";

        public override MethodId LoadingMethodId => GET_MONTHLY_SPEND;

        public override Type TargetObjectType => typeof(BLMonthlySpendRecord);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Monthly spend (Server Explorer)");
    }
}
