/*
 * Registers the predefined avatars settings report. Its PredefinedAvatarsSettingsReport rows load
 * with no filter and are gated by their own permission name. Opening a row opens its pack, and the
 * settings can be edited from the menu.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl
{
    /// <summary>
    /// The packs offered to players as predefined avatars, in their order.
    /// </summary>
    public class PredefinedAvatarsSettingsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Predefined avatars settings";

        /// <summary>
        /// Unlike the other avatar descriptors here, the method id is a shared constant of
        /// MethodIdCM, not a field of this class.
        /// </summary>
        public override MethodId LoadingMethodId => MethodIdCM.GET_PREDEFINED_AVATARS_SETTINGS;

        public override Type TargetObjectType => typeof(PredefinedAvatarsSettingsReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Predefined avatars settings (Server Explorer)");

        public override Type DefaultActionType => typeof(OpenAvatarsPackAction);

        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new OpenAvatarsPackAction(),
            new EditSettingsAction()
        };
    }
}
