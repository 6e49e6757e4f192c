/*
 * Registers the avatars packs report. AvatarsPacksReport rows come from GET_AVATARS_PACKS_LIST,
 * are filtered through AvatarsPacksReportFilter and are gated by their own permission name.
 * Opening a row runs EditAvatarsPackAction. The menu lists the actions on existing packs, then a
 * separator, then creating a pack and usage statistics.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl
{
    /// <summary>
    /// The avatars packs, filtered by name and status; opening a row edits or views the pack.
    /// </summary>
    public class AvatarsPacksDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// One static id is shared by every instance of this descriptor, and nameof keeps its text
        /// equal to the field name.
        /// </summary>
        public static readonly MethodId GET_AVATARS_PACKS_LIST = new MethodId(nameof(GET_AVATARS_PACKS_LIST), "Get avatars packs");

        public override string Title => "Avatars packs";

        public override MethodId LoadingMethodId => GET_AVATARS_PACKS_LIST;

        public override Type TargetObjectType => typeof(AvatarsPacksReport);

        public override Type FilterReportType => typeof(AvatarsPacksReportFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Avatars packs (Server Explorer)");

        public override Type DefaultActionType => typeof(EditAvatarsPackAction);

        /// <summary>
        /// ActionSeparator sits between the actions on existing packs and the ones that create a
        /// pack or show statistics; the create action's caption is set here.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditAvatarsPackAction(),
            new PublishAvatarsPackAction(),
            new MergeAvatarsPacksAction(),
            new DeleteAvatarPackAction(),
            new ActionSeparator(),
            new CreateAvatarsPackAction("Create avatars pack"),
            new AvatarsUsageStatisticsAction()
        };
    }
}
