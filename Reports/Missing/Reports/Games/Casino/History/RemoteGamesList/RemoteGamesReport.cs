/*
 * Builds rows of remote games from TRemoteGame transports and offers the actions on them. The row
 * constructor resolves three things: the game type, through a converter over the session's remote
 * game type ids; the remote system's name, from the games config; and the wallet currency, for
 * games that are not external. The create and edit actions open a GameSettingsWindow built by
 * GameSettingsViewModelFactory. The enable/disable and delete actions go through
 * RemoteGamesRepository, choosing the external or remote call by IsExternal. Only delete reloads
 * the current report itself, once its server call finishes.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList
{
    /// <summary>
    /// A remote game: its type, remote system, name, currency (none for an external game), whether
    /// it is enabled, and its image.
    /// </summary>
    public class RemoteGamesReport : BLReportBase
    {
        public RemoteGamesReport()
        {
        }

        /// <summary>
        /// All values are resolved here from the transport and session data; the row keeps no
        /// lookups for later.
        /// </summary>
        protected RemoteGamesReport(TRemoteGame transport, IServer server)
            : base(transport, server)
        {
            // The type id from the transport is mapped to a RemoteGameType by a converter built
            // over the session's known remote game type ids.
            Type = new RemoteGameTypeEnumConverter(SessionData.Constants.RemoteGameTypeIds).CreateEnum(transport.remoteGameType);
            var systemId = transport.remoteSystemId.GetBaseGUID();

            // A null system id, or one missing from the games config, leaves RemoteSystem null
            // instead of failing.
            RemoteSystem = systemId != null && SessionData.GamesConfig.RemoteSystemGamesDictionary.TryGetValue(systemId, out var system) ? system.Name : null;
            Name = transport.name;
            // External games have no wallet currency, so their CurrencyCode is null; Type must
            // therefore be set before this line.
            CurrencyCode = Type == RemoteGameType.External ? null : SessionData.GetWalletCurrencyCode(transport.walletType.GetBaseGUID());
            Enabled = transport.enabled;
            // The image is turned into ImageData with the server, since its content is read
            // through the server.
            Image = transport.image.ToImageData(server);
        }

        [CommonCategory]
        [DisplayText("Type")]
        public RemoteGameType Type { get; }

        [CommonCategory]
        [DisplayText("Remote system")]
        public string RemoteSystem { get; }

        [CommonCategory]
        [DisplayText("Name")]
        public string Name { get; }

        [CommonCategory]
        [DisplayText("Currency")]
        public string CurrencyCode { get; }

        [CommonCategory]
        [DisplayText("Enabled")]
        public bool Enabled { get; }

        [CommonCategory]
        [DisplayText("Image")]
        public ImageData Image { get; }

        /// <summary>
        /// Chooses between the external and remote variants in EditGameAction,
        /// EnableDisableRemoteGameAction and DeleteExternalGameAction.
        /// </summary>
        public bool IsExternal => Type == RemoteGameType.External;

        public override string GetCaption() => "Remote games";

        /// <summary>
        /// The column order, given as property names in strings, so renaming a property also means
        /// updating this array; the image comes first.
        /// </summary>
        public override string[] GetOrderProperties() => new[] { "Image", "Name", "Type", "RemoteSystem", "CurrencyCode", "Enabled" };
    }

    [Serializable]
    public class RemoteGamesFilter : PlaceholderFilter
    {
        public RemoteGamesFilter()
        {
        }

        public RemoteGamesFilter(IServer server)
            : base(server)
        {
        }

        protected RemoteGamesFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Opens the game settings window for a new external game of a remote system to choose.
    /// </summary>
    public class CreateExternalGameTreeAction : ServerTreeAction
    {
        public override string GetCaption() => "Create external game";

        protected override string Permission => "Create external game";

        protected override void Execute(IServer server)
        {
            // Passing null leaves the remote system unchosen; CreateExternalGameAction on a remote
            // system row passes that system instead.
            new GameSettingsWindow(new GameSettingsViewModelFactory(server).CreateExternal(null)).Show();
        }
    }

    /// <summary>
    /// Edits the remote or external game in the game settings window; the server's change notice
    /// shows the saved game in the open list.
    /// </summary>
    public class EditGameAction : SingleSelectionAction
    {
        public override string GetCaption() => "Edit remote game";

        protected override string Permission => "Edit remote game";

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            var game = (RemoteGamesReport)selectedObject;
            // The appearance type follows IsExternal, so external games open as External and all
            // others as Remote, keyed by the row's Guid.
            var viewModel = new GameSettingsViewModelFactory(game.Server).Create(game.IsExternal ? CasinoGameClientAppearanceType.External : CasinoGameClientAppearanceType.Remote, game.Guid, null);

            new GameSettingsWindow(viewModel).Show();
        }
    }

    /// <summary>
    /// Disables an enabled game and enables a disabled one; the server's change notice shows it in
    /// the open list.
    /// </summary>
    public class EnableDisableRemoteGameAction : SingleSelectionAction
    {
        public override string GetCaption() => "Enable/disable remote game";

        protected override string Permission => "Enable/disable remote game";

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            var game = (RemoteGamesReport)selectedObject;
            var repository = new RemoteGamesRepository(game.Server);

            // The flag sent is the inverse of the row's current Enabled; the returned value is
            // discarded, not awaited, and the row itself is not reloaded here.
            _ = game.IsExternal ? repository.SetExternalRemoteGameSettings(game.Guid, !game.Enabled) : repository.SetRemoteGameSettings(game.Guid, !game.Enabled);
        }
    }

    public class DeleteExternalGameAction : SingleSelectionAction
    {
        public override string GetCaption() => "Delete external game";

        protected override string Permission => "Delete external game";

        /// <summary>
        /// Returns false for remote games, so only external games are offered for deletion.
        /// </summary>
        protected override bool CheckState(BLBase selectedObject)
        {
            return ((RemoteGamesReport)selectedObject).IsExternal;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // Nothing is deleted unless the user answers Yes to the confirmation naming the game.
            if (Helpers.MessageHelper.ShowQuestionMessage("Delete the external game " + ((RemoteGamesReport)selectedObject).Name + "?") == System.Windows.Forms.DialogResult.Yes)
            {
                ReloadWhenDone(new RemoteGamesRepository(selectedObject.Server).DeleteExternalGame(selectedObject.Guid), controller);
            }
        }

        /// <summary>
        /// Execute returns at the first await; the reload runs only after the delete call
        /// completes, and is skipped when the controller has no current report context.
        /// </summary>
        private static async void ReloadWhenDone(Task call, IController controller)
        {
            await call;
            controller.CurrentReportContext?.Reload();
        }
    }
}
