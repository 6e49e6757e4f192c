/*
 * Registers the report of the server's common game config as one row of BLPokerTimeoutsSettings.
 * The row is loaded by a single method call with an empty filter and is gated by one named
 * permission. Editing is both its only action and the default one.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames
{
    /// <summary>
    /// The poker timeouts, delays and animations of the server (its common game config), one row.
    /// </summary>
    public class PokerTimeoutsSettingsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Other settings";

        public override MethodId LoadingMethodId => MethodIdCM.GET_COMMON_GAME_CONFIG;

        public override Type TargetObjectType => typeof(BLPokerTimeoutsSettings);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Other settings (Server Explorer)");

        /// <summary>
        /// A new array is built on every read, holding the single edit action.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[] { new EditPokerTimeoutsSettingsAction() };

        public override Type DefaultActionType => typeof(EditPokerTimeoutsSettingsAction);
    }
}
