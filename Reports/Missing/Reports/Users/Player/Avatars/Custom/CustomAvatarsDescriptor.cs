/*
 * Registers the custom avatars report. Its CustomAvatarsReport rows load through
 * GET_CUSTOM_AVATARS with no filter and are gated by their own permission name; approving an
 * avatar is the only action.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom
{
    /// <summary>
    /// The players' avatars awaiting or past approval.
    /// </summary>
    public class CustomAvatarsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public static readonly MethodId GET_CUSTOM_AVATARS = new MethodId(nameof(GET_CUSTOM_AVATARS), "Get custom avatars");

        public override string Title => "Custom avatars";

        public override MethodId LoadingMethodId => GET_CUSTOM_AVATARS;

        public override Type TargetObjectType => typeof(CustomAvatarsReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Custom avatars (Server Explorer)");

        /// <summary>
        /// No DefaultActionType is overridden here, so opening a row does whatever ReportDescriptor
        /// supplies.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new ApproveAvatarAction()
        };
    }
}
