/*
 * Supplies the configuration for the "Players balance" report in the Server Explorer accounting
 * folder: its title, the GET_ACC_PLAYERS_BALANCE method id used to load it, BLAccPlayerBalance as
 * the result type and BLPlayersBalanceWithFaceFilter as the filter type. The getters return
 * constants, so reading them does nothing beyond allocating the PermissionsInfo.
 */
using System;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Resources;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Accounting.PlayersBalance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccPlayersBalanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return ("Players balance"); }
        }


        public override MethodId LoadingMethodId
        {
            get { return (MethodIdCM.GET_ACC_PLAYERS_BALANCE); }
        }


        public override Type TargetObjectType
        {
            get { return (typeof(BLAccPlayerBalance)); }
        }


        public override Type FilterReportType
        {
            get { return (typeof(BLPlayersBalanceWithFaceFilter)); }
        }


        /// <summary>
        /// Keyed by the title plus " (Server Explorer)", the same string convention the other
        /// accounting descriptors follow.
        /// </summary>
        public override PermissionsInfo PermissionsInfo
        {
            get { return (new PermissionsInfo("Players balance (Server Explorer)")); }
        }
    }
}
