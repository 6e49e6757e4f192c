using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames
{
    /// <summary>
    /// The players' sessions at the casino game tables of the server.
    /// </summary>
    public class GameSessionsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Game sessions";

        public override MethodId LoadingMethodId => MethodIdCM.GET_GAME_SESSIONS;

        public override Type TargetObjectType => typeof(BLGameSessionForServer);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Game sessions (Server Explorer)");
    }
}
