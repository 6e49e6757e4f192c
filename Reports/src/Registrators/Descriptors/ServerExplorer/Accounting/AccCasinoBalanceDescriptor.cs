/*
 * Declares the "House balance" report of the Server Explorer accounting folder. Its data comes
 * through the GET_ACC_CASINO_BALANCE method id, is typed as BLAccCasinoBalance and is filtered by
 * BLAccCasinoBalanceFilter. Like its sibling descriptors it is pure configuration, with constant
 * getters and no fields.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccCasinoBalanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("House balance"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_CASINO_BALANCE); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAccCasinoBalance)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLAccCasinoBalanceFilter)); }
        }


        /// <summary>
        /// Returns a fresh PermissionsInfo on each read, keyed "House balance (Server Explorer)".
        /// That key matches the title text only because both literals are kept in step by hand.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("House balance (Server Explorer)")); }
        }
    }
}
