/*
 * Edits a level's name and description for one language, with a name box docked above a
 * description memo; every name edit is reported through NameChanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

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
            // The memo is added first and the name box last. WinForms docks the last-added control
            // first, so the name box takes its top strip before the memo fills the rest.
            Controls.Add(descriptionMemoEdit);
            Controls.Add(nameTextEdit);
            // Fires on every text change, including assignments through LevelName.
            nameTextEdit.TextChanged += (sender, e) => NameChanged?.Invoke(LevelName);
        }

        /// <summary>
        /// Raised with the new name.
        /// </summary>
        public Action<string> NameChanged { get; set; }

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

        public void SetNameValidationRule(DXValidationProvider provider, ValidationRule rule)
        {
            // The rule is attached to the name box only; this method validates nothing in the
            // description.
            provider.SetValidationRule(nameTextEdit, rule);
        }
    }
}
