/*
 * Declares the "Agents balance" report, the first of the agent entries at the end of the Server
 * Explorer accounting folder. It names GET_AGENTS_BALANCE as the loading method, BLAgentsBalance
 * as the result type and BLCashAccountingWithFaceFilter as the filter, all through constant
 * getters.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.Accounting.AgentsBalance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AgentsBalanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Agents balance"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_AGENTS_BALANCE); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAgentsBalance)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLCashAccountingWithFaceFilter)); }
        }


        /// <summary>
        /// The permission key repeats the title with the " (Server Explorer)" suffix, so both
        /// strings must be edited together to stay in step.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Agents balance (Server Explorer)")); }
        }
    }
}
