using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames
{
    /// <summary>
    /// The casino games, one row per game table and wallet; opening a row edits the game.
    /// </summary>
    public class CasinoGamesDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Games list";

        public override MethodId LoadingMethodId => MethodIdCM.GET_CASINO_GAMES;

        public override Type TargetObjectType => typeof(CasinoGamesReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Games list (Server Explorer)");

        /// <summary>
        /// The rows of a game table, one a wallet, share its id, so a change reloads the list.
        /// </summary>
        public override bool FullReloadByChangedObjects => true;

        public override Type DefaultActionType => typeof(EditGameAction);

        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditGameAction(),
            new ResetSlotGameAction()
        };
    }
}
