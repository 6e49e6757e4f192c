/*
 * Describes the remote games list. RemoteGamesReport rows are loaded through GET_REMOTE_GAMES_LIST
 * and filtered by RemoteGamesFilter. Actions let the user edit a game, enable or disable it,
 * create an external game tree, or delete an external game. EditGameAction is the default.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using System;
using System.Collections.Generic;
using Comm = Com.Torsatra.ServiceManager.CommManagers;


namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems
{
    public class RemoteGamesDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return "Remote games"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_REMOTE_GAMES_LIST; }
        }

        public override Type TargetObjectType
        {
            get { return typeof(RemoteGamesReport); }
        }

        public override Type FilterReportType
        {
            get { return typeof(RemoteGamesFilter); }
        }
        
        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            // The permission name here is "Remote games list", which has no "(Server Explorer)"
            // suffix and differs from the Title text.
            get { return new ReportsBase.Permissions.PermissionsInfo("Remote games list"); }
        }

        public override Type DefaultActionType
        {
            get { return typeof(EditGameAction); }
        }

        public override IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // The separator sets the create and delete actions for external games apart from
                // the edit and enable/disable actions.
                return new ITreeConfigActionItem[] { new EditGameAction(),
                                                    new EnableDisableRemoteGameAction(),
                                                    new ActionSeparator(),
                                                    new CreateExternalGameTreeAction(),
                                                    new DeleteExternalGameAction()};
            }
        }
    }
}
