using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// The appearance of one face (the defaults for a row without one): which sections are on and
    /// the levels visibility; Save sends every face's settings.
    /// </summary>
    internal class GameClientsAppearanceForm : Form
    {
        private readonly ChangeAppearanceBean bean;
        private readonly CheckedListBox sections = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly ComboBox levelsVisibility = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button save = new Button { Text = "Save", Dock = DockStyle.Bottom, Enabled = false };
        private List<KeyValuePair<string, BLGameClientAppearanceSection>> shown;
        private BLGameClientAppearance settings;

        public GameClientsAppearanceForm(ChangeAppearanceBean bean)
        {
            this.bean = bean;
            Text = "Game client appearance: " + (string.IsNullOrEmpty(bean.Face) ? "default" : bean.Face);
            Controls.AddRange(new Control[] { sections, levelsVisibility, save });
            levelsVisibility.DataSource = bean.LevelVisibilityTypes.ToList();
            levelsVisibility.DisplayMember = "Value";
            save.Click += (sender, e) => Save();
            bean.OnDataLoaded = () => MainManager.Invoke(ShowSettings);
            bean.OnSaveCompleted = isSaved => MainManager.Invoke(OnSaveCompleted, isSaved);
        }

        internal void ShowSettings()
        {
            if (bean.FaceSettingsList == null)
            {
                return;
            }

            settings = string.IsNullOrEmpty(bean.Face) || !bean.FaceSettingsList.TryGetValue(bean.Face, out var face) ? bean.DefaultSettings : face;
            shown = new List<KeyValuePair<string, BLGameClientAppearanceSection>>
            {
                Section("My games highlighting", settings.MyGamesHighlighting),
                Section("Games in list highlighting", settings.GamesInListHighlighting),
                Section("Tournament status coloring", settings.TournamentStatusColoring),
                Section("Games filter", settings.GamesFilterAppearance),
                Section("Other", settings.OtherAppearance)
            };

            if (bean.HasFeatureWindfall)
            {
                shown.Add(Section("Windfall tiles highlighting", settings.WindfallTilesHighlighting));
            }

            sections.Items.Clear();

            foreach (var section in shown)
            {
                sections.Items.Add(section.Key, section.Value.Enabled);
            }

            levelsVisibility.SelectedItem = bean.LevelVisibilityTypes.FirstOrDefault(pair => Equals(pair.Key, settings.OtherAppearance.LevelsVisibility));
            save.Enabled = true;
        }

        internal void Save()
        {
            for (var i = 0; i < shown.Count; i++)
            {
                shown[i].Value.Enabled = sections.GetItemChecked(i);
            }

            if (levelsVisibility.SelectedItem is KeyValuePair<BLBaseGUID, string> level)
            {
                settings.OtherAppearance.LevelsVisibility = level.Key;
            }

            save.Enabled = false;
            bean.Save();
        }

        private void OnSaveCompleted(bool isSaved)
        {
            save.Enabled = true;

            if (isSaved)
            {
                Close();
            }
        }

        private static KeyValuePair<string, BLGameClientAppearanceSection> Section(string caption, BLGameClientAppearanceSection section)
        {
            return new KeyValuePair<string, BLGameClientAppearanceSection>(caption, section);
        }
    }
}
