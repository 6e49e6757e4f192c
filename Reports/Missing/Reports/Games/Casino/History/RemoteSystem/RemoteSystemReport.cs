/*
 * Declares the remote system row and its actions. Editing a remote system has only a
 * PlaceholderRowAction caption. Creating an external game opens the game settings window with the
 * selected system already set.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteSystem
{
    public class RemoteSystemReport : PlaceholderRow
    {
        protected RemoteSystemReport(TRemoteSystem transport, IServer server)
            : base(transport, server)
        {
        }
    }

    public class EditRemoteSystemAction : PlaceholderRowAction
    {
        public EditRemoteSystemAction()
            : base("Edit remote system")
        {
        }
    }

    /// <summary>
    /// Opens the game settings window for a new external game of the selected remote system.
    /// </summary>
    public class CreateExternalGameAction : SingleSelectionAction
    {
        public override string GetCaption() => "Create external game";

        protected override string Permission => "Create external game";

        /// <summary>
        /// Unlike CreateExternalGameTreeAction, which passes null, this passes the selected row's
        /// base Guid so the new external game belongs to that remote system.
        /// </summary>
        protected override void Execute(BLBase selectedObject)
        {
            new GameSettingsWindow(new GameSettingsViewModelFactory(selectedObject.Server).CreateExternal(selectedObject.Guid.GetBase())).Show();
        }
    }
}
