using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints
{
    /// <summary>
    /// The comp-points levels. Its actions (manage levels, level benefit
    /// details) join its ActionTree when they compile.
    /// </summary>
    public class CompPointsLevelsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Levels";

        public override MethodId LoadingMethodId => MethodIdCM.LIST_COMP_POINTS_LEVELS;

        public override Type TargetObjectType => typeof(BLCompPointsLevelsReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Levels (Server Explorer)");
    }
}
