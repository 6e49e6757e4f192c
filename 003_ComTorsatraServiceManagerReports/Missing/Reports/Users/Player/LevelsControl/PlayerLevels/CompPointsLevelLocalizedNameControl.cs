using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// The level's name and description in one language.
    /// </summary>
    public class CompPointsLevelLocalizedNameControl : XtraUserControl
    {
        private readonly TextEdit nameTextEdit = new TextEdit { Dock = DockStyle.Top };

        private readonly MemoEdit descriptionMemoEdit = new MemoEdit { Dock = DockStyle.Fill };

        public CompPointsLevelLocalizedNameControl()
        {
            Controls.Add(descriptionMemoEdit);
            Controls.Add(nameTextEdit);
        }

        public string LevelName
        {
            get { return nameTextEdit.Text; }
            set { nameTextEdit.Text = value; }
        }

        public string Description
        {
            get { return descriptionMemoEdit.Text; }
            set { descriptionMemoEdit.Text = value; }
        }
    }
}
