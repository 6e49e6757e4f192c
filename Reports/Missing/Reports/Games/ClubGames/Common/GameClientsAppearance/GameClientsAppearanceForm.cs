/*
 * Windows Forms editor of the game client appearance for the face named in the bean. The
 * constructor only wires the buttons and the bean callbacks; ShowSettings runs once the bean
 * reports its data loaded, and builds one tab per visible section. Each tab registers actions in
 * saves that copy its controls back into the settings objects. Save runs them, writes the levels
 * visibility and calls bean.Save; when the bean reports back, the button is enabled again and the
 * form closes on success. The form also builds the add-tag menu that the tags presenters ask for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.HighlightWindfallTiles;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.TournamentStatusColoring;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// The appearance of one face (the defaults for a row without one), a page per section: on or
    /// off, and the section's text formats, tags (through the tags presenters) or levels
    /// visibility. Save writes every page into the settings and sends every face's settings.
    /// </summary>
    internal class GameClientsAppearanceForm : Form, IGamesClientsTagsMenu
    {
        private readonly ChangeAppearanceBean bean;
        private readonly TabControl sectionsTabControl = new TabControl { Name = "sectionsTabControl", Dock = DockStyle.Fill };
        private readonly ComboBox levelsVisibility = new ComboBox { Name = "levelsVisibility", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Starts disabled and is enabled only once ShowSettings has settings to write into.
        /// </summary>
        private readonly Button save = new Button { Name = "save", Text = "Save", Dock = DockStyle.Bottom, Enabled = false };
        private readonly ContextMenuStrip tagsMenu = new ContextMenuStrip();
        /// <summary>
        /// One action per visible section's Enabled box, plus one per IAppearanceControl; rebuilt
        /// on every ShowSettings.
        /// </summary>
        private readonly List<Action> saves = new List<Action>();
        private BLGameClientAppearance settings;

        public GameClientsAppearanceForm(ChangeAppearanceBean bean)
        {
            var help = new Button { Text = "Help", Dock = DockStyle.Bottom };

            this.bean = bean;
            // A null or empty face is titled "default".
            Text = "Game client appearance: " + (string.IsNullOrEmpty(bean.Face) ? "default" : bean.Face);
            Width = 640;
            Height = 480;
            Controls.AddRange(new Control[] { sectionsTabControl, save, help });
            // Entries are shown by Value; Save expects them to be KeyValuePair<BLBaseGUID, string>
            // items.
            levelsVisibility.DataSource = bean.LevelVisibilityTypes.ToList();
            levelsVisibility.DisplayMember = "Value";
            save.Click += (sender, e) => Save();
            help.Click += (sender, e) => WebDocPages.DOCS_URL_GAME_CLIENTS_APPEARANCE.Open(bean.WebDocPageUrl);
            // Both bean callbacks are routed through MainManager.Invoke.
            bean.OnDataLoaded = () => MainManager.Invoke(ShowSettings);
            bean.OnSaveCompleted = isSaved => MainManager.Invoke(OnSaveCompleted, isSaved);
        }

        internal void ShowSettings()
        {
            // Until the bean has face settings nothing is shown, and Save stays disabled.
            if (bean.FaceSettingsList == null)
            {
                return;
            }

            // Example: Face "blue" present in the list gives its settings; an empty face, or one
            // missing from the list, gives the DefaultSettings object itself, so edits then go
            // into the defaults.
            settings = string.IsNullOrEmpty(bean.Face) || !bean.FaceSettingsList.TryGetValue(bean.Face, out var face) ? bean.DefaultSettings : face;
            var defaults = bean.DefaultSettings;
            var predefined = bean.PredefinedTags;
            // Null custom tags become an empty list.
            var customTags = predefined.CustomTags ?? new string[0];
            // Shared base of the tag choices; games in list highlighting gets a copy with custom
            // tags added, so the games filter presenter still sees only table and tournament
            // attributes.
            var attributes = new Dictionary<TagType, IReadOnlyList<string>>
            {
                { TagType.TableAttribute, predefined.TableAttributes },
                { TagType.TournamentAttribute, predefined.TournamentAttributes }
            };
            var gamesInList = new AppearanceTagsControl<ClientsTagAppearanceRowViewModel, ClientsTagAppearanceRow>(
                new GamesInListHighlightingTagsPresenter(this, new Dictionary<TagType, IReadOnlyList<string>>(attributes) { { TagType.CustomTag, customTags } }),
                settings.GamesInListHighlighting.Tags, settings.GamesInListHighlighting.SetTags) { Name = "gamesInListTagsControl" };
            // The games filter presenter gets the games-in-list control, and the copy button below
            // draws on that section's settings and the defaults.
            var gamesFilterPresenter = new GamesFilterAppearanceTagsPresenter(this, gamesInList, attributes);
            var copyButton = new Button { Text = "Copy from games in list highlighting", Dock = DockStyle.Bottom, AutoSize = true };

            copyButton.Click += (sender, e) => gamesFilterPresenter.CopyFromGamesInListHighlighting(settings.GamesInListHighlighting, defaults.GamesInListHighlighting);
            // Cleared first, so a second load leaves no pages, or save actions, bound to the old
            // settings objects.
            saves.Clear();
            sectionsTabControl.TabPages.Clear();
            AddSection(new AppearanceSection("My games highlighting", "The text of the games the player takes part in", true), settings.MyGamesHighlighting,
                new TextFormatControl("Mobile", settings.MyGamesHighlighting.MobileFormat), new TextFormatControl("Desktop", settings.MyGamesHighlighting.DesktopFormat));
            AddSection(new AppearanceSection("Games in list highlighting", "Games with these tags stand out in the games list", true), settings.GamesInListHighlighting, gamesInList);
            AddSection(new AppearanceSection("Tournament status coloring", "The colour of each tournament status", true), settings.TournamentStatusColoring,
                new AppearanceTagsControl<TagAppearanceViewModel, BLTagAppearance>(
                    new TournamentStatusColoringTagsPresenter(this, new Dictionary<TagType, IReadOnlyList<string>> { { TagType.Status, predefined.TournamentStatuses } }),
                    settings.TournamentStatusColoring.Statuses, settings.TournamentStatusColoring.SetStatuses) { Name = "tournamentStatusTagsControl" });
            AddSection(new AppearanceSection("Games filter", "The tags the games filter offers, with their icons", true), settings.GamesFilterAppearance,
                new AppearanceTagsControl<TagAppearanceWithIconViewModel, BLTagAppearanceWithIcon>(gamesFilterPresenter,
                    settings.GamesFilterAppearance.Tags, settings.GamesFilterAppearance.SetTags) { Name = "gamesFilterTagsControl" }, copyButton);
            // The combo box is not an IAppearanceControl; Save writes its value separately.
            AddSection(new AppearanceSection("Other", "Levels visibility", true), settings.OtherAppearance, levelsVisibility);
            // Shown only when the bean has the windfall feature; its tags are saved through
            // SetTileTags.
            AddSection(new AppearanceSection("Windfall tiles highlighting", "The images of the windfall tiles", bean.HasFeatureWindfall), settings.WindfallTilesHighlighting,
                new AppearanceTagsControl<WindfallTileAppearanceViewModel, TileImagesRow>(
                    new HighlightWindfallTilesTagsPresenter(this, new Dictionary<TagType, IReadOnlyList<string>> { { TagType.CustomTag, customTags } }),
                    settings.WindfallTilesHighlighting.Tags, tags => SetTileTags(settings.WindfallTilesHighlighting, tags)) { Name = "windfallTilesTagsControl" });

            // A value with no matching key leaves nothing selected, and Save then leaves
            // LevelsVisibility unchanged.
            levelsVisibility.SelectedItem = bean.LevelVisibilityTypes.FirstOrDefault(pair => Equals(pair.Key, settings.OtherAppearance.LevelsVisibility));
            save.Enabled = true;
        }

        private void AddSection(AppearanceSection section, BLGameClientAppearanceSection sectionSettings, params Control[] content)
        {
            // A hidden section gets no page and no save actions, so its settings are left as
            // loaded.
            if (!section.Visible)
            {
                return;
            }

            var page = new TabPage(section.NameSection) { ToolTipText = section.Tooltip };
            var enabled = new CheckBox { Name = "enabledCheckBox", Text = "Enabled", Checked = sectionSettings.Enabled, Dock = DockStyle.Top };

            page.Controls.AddRange(content);
            page.Controls.Add(enabled);
            sectionsTabControl.TabPages.Add(page);
            // The closure keeps this section's settings object and check box.
            saves.Add(() => sectionSettings.Enabled = enabled.Checked);
            // Only content that implements IAppearanceControl saves; plain controls such as the
            // copy button and the combo box add nothing.
            saves.AddRange(content.OfType<IAppearanceControl>().Select(control => (Action)control.Save));
        }

        private static void SetTileTags(BLGameClientWindfallTilesHighlighting section, IReadOnlyList<TileImagesRow> tags)
        {
            // The existing list is emptied and refilled, not replaced.
            section.Tags.Clear();
            section.Tags.AddRange(tags);
        }

        public void ShowTagsMenu(IReadOnlyDictionary<TagType, IReadOnlyList<string>> tags, Action<TagType, string> addTag)
        {
            tagsMenu.Items.Clear();

            // Types with no tags get no submenu; for example, an empty custom tags list adds no
            // custom tag entry.
            foreach (var type in tags.Where(pair => pair.Value.Count > 0))
            {
                var typeItem = new ToolStripMenuItem(type.Key.ToString());
                // Each item's click passes its own type and tag to addTag.
                typeItem.DropDownItems.AddRange(type.Value.Select(tag => new ToolStripMenuItem(tag, null, (sender, e) => addTag(type.Key, tag))).ToArray<ToolStripItem>());
                tagsMenu.Items.Add(typeItem);
            }

            // Opens at the mouse pointer.
            tagsMenu.Show(Cursor.Position);
        }

        internal void Save()
        {
            // The actions run in the order the sections registered them: each section's Enabled
            // flag, then its content.
            saves.ForEach(action => action());

            if (levelsVisibility.SelectedItem is KeyValuePair<BLBaseGUID, string> level)
            {
                settings.OtherAppearance.LevelsVisibility = level.Key;
            }

            // Stays disabled until OnSaveCompleted, so a second click can't start another save
            // before the bean reports back.
            save.Enabled = false;
            bean.Save();
        }

        private void OnSaveCompleted(bool isSaved)
        {
            save.Enabled = true;

            // A failed save leaves the form open, with the edits kept.
            if (isSaved)
            {
                Close();
            }
        }
    }
}
