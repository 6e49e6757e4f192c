/*
 * Edits one games list of a face's lobby in a window. Load must run first: it reads the face's
 * whole config and picks out the list to edit, copying its games into Games and its names into
 * Names. It also loads the games offered for adding. Commands change Games in place, and EditGame
 * raises GameSettingsOpened for the window to show. Save rebuilds the whole config from what was
 * loaded, with only this list replaced, so the face's other lists go back as loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View
{
    /// <summary>
    /// One games list of a face's casino lobby (a lobby tab, or the table banners): its name in
    /// each language (a lobby tab needs one) and its games in order, taken from the games the
    /// server offers for the face. The face's other lists are saved as loaded.
    /// </summary>
    internal class ManageCasinoTabViewModel : AsyncValidateSaveViewModel, IAsyncLoadViewModel
    {
        private readonly string face;
        private readonly CasinoTabContent tab;
        private readonly SessionContext sessionContext;
        private readonly CasinoGameAppearancesRepository repository;
        private readonly GameSettingsViewModelFactory gameSettingsViewModelFactory;
        /// <summary>
        /// The face's whole config as loaded; Save writes it back with only list replaced.
        /// </summary>
        private CasinoGameAppearanceListConfig config;
        /// <summary>
        /// The loaded list being edited, or null when none matched; Save relies on its reference
        /// identity to find it in config.CasinoTabs.
        /// </summary>
        private GameClientAppearancesGamesList list;
        private IReadOnlyList<GroupedGameClientAppearance> gameGroups;
        private MultiLanguageTextViewModel names;
        private GameClientAppearanceGameId gameToAdd;
        private GameClientAppearanceSettings selectedGame;

        public ManageCasinoTabViewModel(string face, CasinoTabContent tab, SessionContext sessionContext, CasinoGameAppearancesRepository repository, GameSettingsViewModelFactory gameSettingsViewModelFactory)
        {
            this.face = face;
            this.tab = tab;
            this.sessionContext = sessionContext;
            this.repository = repository;
            this.gameSettingsViewModelFactory = gameSettingsViewModelFactory;
            AddGameCommand = new AsyncCommand(AddGame);
            // Removes SelectedGame; a null or absent selection leaves Games unchanged.
            RemoveGameCommand = new DelegateCommand(() => Games.Remove(SelectedGame));
            // Only upward moves are wired; MoveGame checks the lower bound only.
            MoveGameUpCommand = new DelegateCommand(() => MoveGame(-1));
            EditGameCommand = new DelegateCommand(EditGame);
        }

        /// <summary>
        /// Raised with the settings of the game to edit; the window shows them.
        /// </summary>
        public event Action<GameSettingsViewModel> GameSettingsOpened;

        public string Caption => face + ": " + tab.Caption;

        public bool IsLobbyTab => tab.Type == GameClientAppearanceGamesListType.LobbyTab;

        public ObservableCollection<GameClientAppearanceSettings> Games { get; } = new ObservableCollection<GameClientAppearanceSettings>();

        public IReadOnlyList<GroupedGameClientAppearance> GameGroups
        {
            get { return gameGroups; }
            private set { SetPropertyValue(ref gameGroups, value); }
        }

        public MultiLanguageTextViewModel Names
        {
            get { return names; }
            private set { SetPropertyValue(ref names, value); }
        }

        public GameClientAppearanceGameId GameToAdd
        {
            get { return gameToAdd; }
            set { SetPropertyValue(ref gameToAdd, value); }
        }

        public GameClientAppearanceSettings SelectedGame
        {
            get { return selectedGame; }
            set { SetPropertyValue(ref selectedGame, value); }
        }

        public ICommand AddGameCommand { get; }

        public ICommand RemoveGameCommand { get; }

        public ICommand MoveGameUpCommand { get; }

        public ICommand EditGameCommand { get; }

        /// <summary>
        /// The list is the face's table banners, or its lobby tab whose name is the tab's caption.
        /// </summary>
        public async Task Load()
        {
            IsLoading = true;
            config = (await repository.GetGameClientAppearanceListConfig(face)).Value;
            // A lobby tab is found by any language's name equal to the tab's caption, first match
            // winning; banners are taken directly, and a null config gives a null list.
            list = IsLobbyTab ? config?.CasinoTabs.FirstOrDefault(item => item.Names.Values.Contains(tab.Caption)) : config?.TableBanners;

            // A missing list loads as an empty games list rather than failing.
            foreach (var game in list?.Games ?? new GameClientAppearanceSettings[0])
            {
                Games.Add(game);
            }

            var tabNames = new MultiLanguageTextViewModel();
            tabNames.AddLocalizedContent(sessionContext.SessionData.Languages, sessionContext.SessionData.Options.DefaultLanguageCode);
            // The names editor gets a copy of the loaded names, or an empty dictionary when no
            // list was found.
            tabNames.SetContent(new Dictionary<LanguageCode, string>(list?.Names ?? new Dictionary<LanguageCode, string>()));
            Names = tabNames;
            // The games offered for adding are fetched after the list, grouped for the picker.
            GameGroups = (await repository.GetGameClientAppearanceSelectGames(face)).Value;
            IsLoading = false;
        }

        /// <summary>
        /// Adds the chosen game at the end, unless the list has it already.
        /// </summary>
        private async Task AddGame()
        {
            // A game already present with the same Id and Type is not added twice; with no game
            // chosen, nothing happens.
            if (GameToAdd == null || Games.Any(game => game.Id == GameToAdd.Id && game.Type == GameToAdd.Type))
            {
                return;
            }

            // The chosen id is expanded by the server into full game settings, which are appended
            // in the order returned.
            foreach (var game in (await repository.GetGameClientAppearanceGame(new[] { GameToAdd })).Value)
            {
                Games.Add(game);
            }
        }

        private void MoveGame(int offset)
        {
            // IndexOf gives -1 when nothing is selected, so the move is skipped; with index 0 and
            // offset -1 the target is -1 and the move is also skipped; with index 2 the game goes
            // to index 1.
            var index = Games.IndexOf(SelectedGame);

            if (index + offset >= 0 && index >= 0)
            {
                Games.Move(index, index + offset);
            }
        }

        private void EditGame()
        {
            if (SelectedGame != null)
            {
                // Opens the settings of the game the entry refers to, by its Type and ReferenceId,
                // not by the list entry itself.
                GameSettingsOpened?.Invoke(gameSettingsViewModelFactory.Create(SelectedGame.Type, SelectedGame.ReferenceId, null));
            }
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Only lobby tabs need a name; banners pass with no names at all, as does a view model
            // whose Names is not yet loaded.
            if (propertyName == nameof(Names) && IsLobbyTab && Names != null && !Names.IsFilledAtLeastOneLanguage)
            {
                yield return new ValidationError("Specify the tab's name for at least one language");
            }
        }

        /// <summary>
        /// The face's config is saved with this list replaced by the edited one.
        /// </summary>
        protected override async Task Save()
        {
            // With no list loaded there is nothing to replace, so the save is reported as failed
            // without calling the server.
            if (list == null)
            {
                OnSave(false);
                return;
            }

            // The edited list keeps the loaded list's Id, so the server sees the same list with
            // new games and names.
            var edited = new GameClientAppearancesGamesList(list.Id, Games.ToList(), Names.GetContent());
            // Swaps this list by reference; for banners no tab matches, so tabs go back unchanged.
            // For example, editing the second of three tabs yields tabs 1, edited, 3.
            var tabs = config.CasinoTabs.Select(item => item == list ? edited : item).ToList();

            // Lobby tab edits keep the loaded banners, while banner edits put the edited list in
            // their place; the repository's result is handed to OnSave.
            OnSave(await repository.SetGameClientAppearanceListConfig(new CasinoGameAppearanceListConfig(tabs, IsLobbyTab ? config.TableBanners : edited), face));
        }
    }
}
