/*
 * Registers the affiliate-expenses accounting report for the Server Explorer tree, where each
 * property is a constant getter naming the title, the MethodIdCM request that loads the data, the
 * BLAccAffiliateExpense result type and the BLWebmasterAccFilter filter type.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.Accounting.AffiliateExpenses;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccAffiliateExpenseDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Affiliate expenses"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_AFFILIATE_EXPENSE); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAccAffiliateExpense)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLWebmasterAccFilter)); }
        }


        /// <summary>
        /// A new PermissionsInfo is built on every read. Its name is the title plus " (Server
        /// Explorer)", typed out as its own literal rather than derived from Title, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Affiliate expenses (Server Explorer)")); }
        }
    }
}
