/*
 * Describes the casino games appearance report in the server explorer tree. It names its loading
 * method, its CasinoGameAppearanceReport rows, an empty filter and its permission. Editing
 * settings is both its only action and its default action.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames
{
    /// <summary>
    /// The casino lobby of each face: its tabs and its table banners, one row each.
    /// </summary>
    public class CasinoGameAppearanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Casino games appearance";

        /// <summary>
        /// The server method whose result fills the report's rows.
        /// </summary>
        public override MethodId LoadingMethodId => MethodIdCM.GET_GAME_CLIENT_APPEARANCE_GAMES_LISTS;

        public override Type TargetObjectType => typeof(CasinoGameAppearanceReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Casino games appearance (Server Explorer)");

        /// <summary>
        /// Matches the single entry of ActionTree, so the default action is always the one listed.
        /// </summary>
        public override Type DefaultActionType => typeof(EditSettingsAction);

        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditSettingsAction()
        };
    }
}
