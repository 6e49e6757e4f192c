/*
 * Describes the remote game sessions report. Rows of type BLRemoteGameSession are loaded through
 * GET_REMOTE_GAME_SESSIONS and filtered by BLRemoteGameSessionFilter. Users can close a session or
 * view its history. RemoteSystemsFolder places this report after a separator, apart from the
 * system and game lists.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGameSession;
using Comm = Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems
{
    public class RemoteGameSessionDescriptor : ReportsBase.Descriptors.ReportDescriptor, ReportsBase.Descriptors.ITreeConfigReportItem
    {        
        public override string Title
        {
            get { return "Remote games sessions"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REMOTE_GAME_SESSIONS; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRemoteGameSession); }
        }

        public override Type FilterReportType
        {
            get { return typeof(BLRemoteGameSessionFilter); }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get { return new ReportsBase.Permissions.PermissionsInfo("Remote games sessions (Server Explorer)"); }
        }

        /// <summary>
        /// The default action type is OpenObjectAction, taken from ReportsBase.
        /// </summary>
        public override Type DefaultActionType
        {
            get { return typeof(OpenObjectAction); }
        }

        public override IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Two actions and no separator: close the selected session, then view its history.
                return new ITreeConfigActionItem[] { new CloseRemoteGameSessionAction(),
                                                     new ViewRemoteGameSessionHistoryAction()};
            }
        }
    }
}
