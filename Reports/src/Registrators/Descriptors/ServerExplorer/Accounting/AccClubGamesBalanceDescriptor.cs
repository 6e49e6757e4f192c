/*
 * Configures the "Club games balance" report for the Server Explorer accounting folder. It ties
 * the GET_ACC_CLUB_GAMES_BALANCE loading method to the ClubGamesBalanceReport result type and the
 * ClubGameWalletAccountingReportFilter filter, whereas the neighbouring accounting descriptors use
 * BL-prefixed types for both.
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
    public class AccClubGamesBalanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Club games balance"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_CLUB_GAMES_BALANCE); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(ClubGamesBalanceReport)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(ClubGameWalletAccountingReportFilter)); }
        }


        /// <summary>
        /// The permission key follows the folder-wide pattern of title plus " (Server Explorer)",
        /// and a new PermissionsInfo object is returned on each access.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Club games balance (Server Explorer)")); }
        }
    }
}
