/*
 * Registers the game client appearance report. It gives the report's title, the server method that
 * loads the settings, the type the loaded data becomes and an empty filter. It also names the
 * permission the report needs and the appearance-changing action, which is both the default and
 * the only action on offer.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames
{
    /// <summary>
    /// The appearance of the game clients, one row per face and one for the default.
    /// </summary>
    public class GameClientAppearanceDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Game client appearance";

        public override MethodId LoadingMethodId => MethodIdCM.GET_GAME_CLIENTS_APPEARANCE_SETTINGS;

        public override Type TargetObjectType => typeof(BLGameClientAppearanceReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        /// <summary>
        /// A new PermissionsInfo is built on each read, naming the permission by this text.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Game client appearance (Server Explorer)");

        public override Type DefaultActionType => typeof(ChangeAppearanceAction);

        /// <summary>
        /// A new array is built on each read, holding the same action type that DefaultActionType
        /// names.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new ChangeAppearanceAction()
        };
    }
}
