/*
 * Describes the report titled "Affiliate balance" in the Server Explorer accounting folder,
 * mapping it to the GET_ACC_AFF_WEBMASTER_PAYMENTS loading method, the
 * BLAccAffiliatesWebmasterPayments result type and the shared BLCashAccountingFilter filter. All
 * members are fixed getters, so instances hold no state and any number of them can exist side by
 * side.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.Accounting.AffiliateBalance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccAffiliatesWebmasterPaymentsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Affiliate balance"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_AFF_WEBMASTER_PAYMENTS); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAccAffiliatesWebmasterPayments)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLCashAccountingFilter)); }
        }


        /// <summary>
        /// The permission key is the title with the " (Server Explorer)" suffix. It is a separate
        /// literal, so editing Title alone leaves this key unchanged.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Affiliate balance (Server Explorer)")); }
        }
    }
}
