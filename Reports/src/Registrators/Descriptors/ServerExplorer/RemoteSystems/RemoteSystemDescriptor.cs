/*
 * Describes the remote systems list and also declares RemoteSystemsFolder, which groups every
 * remote-system report. RemoteSystemReport rows are loaded through GET_REMOTE_SYSTEMS with no
 * filter. From a row, the user can edit the system or create an external game for it.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteSystem;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Comm = Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems
{
    public class RemoteSystemDescriptor : ReportsBase.Descriptors.ReportDescriptor, ReportsBase.Descriptors.ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Remote systems"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REMOTE_SYSTEMS; }
        }

        /// <summary>
        /// The filter panel is hidden because FilterReportType below is the empty BLEmptyFilter.
        /// </summary>
        public override bool VisibleFilter
        {
            get { return false; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(RemoteSystemReport); }
        }
        
        public override Type FilterReportType
        {
            get { return typeof(BizLogic.BLEmptyFilter); }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get { return new ReportsBase.Permissions.PermissionsInfo("Remote systems list"); }
        }

        public override IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // The edit action comes first and is also DefaultActionType, followed by creating
                // an external game.
                return new ITreeConfigActionItem[] { new EditRemoteSystemAction(),
                                                    new CreateExternalGameAction() };
            }
        }

        public override Type DefaultActionType
        {
            get { return typeof(EditRemoteSystemAction); }
        }
    }

    public class RemoteSystemsFolder : ReportsBase.Descriptors.ReportFolder
    {        
        /// <summary>
        /// Folder order: the remote systems and remote games lists, then a separator, then game
        /// sessions, the activity summary and the activity history.
        /// </summary>
        public RemoteSystemsFolder()
            : base("Remote systems", 
                new ReportsBase.Descriptors.ITreeConfigReportItem[]{ new RemoteSystemDescriptor(),
                                                                     new RemoteGamesDescriptor(),
                                                                     new ReportsBase.Descriptors.ReportSeparator(),
                                                                     new RemoteGameSessionDescriptor(),
                                                                     new RemoteActivitySummaryDescriptor(),
                                                                     new RemoteActivityHistorDescriptor()})
        {

        }
    }
}
