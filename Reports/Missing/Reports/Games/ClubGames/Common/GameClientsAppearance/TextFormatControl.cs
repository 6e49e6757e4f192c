/*
 * A WinForms group box that edits one BLGameClientTextFormat's colour, weight and background as
 * three labelled text boxes in a two-column table. The constructor fills the boxes from the format
 * and keeps a reference to that same object. Nothing is written back until Save runs, which copies
 * each box's text into the format, turning an empty box into null. Edits are therefore lost unless
 * Save is called.
 */
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// Colour, weight and background of one client's text; Save writes them into the format.
    /// </summary>
    internal class TextFormatControl : GroupBox, IAppearanceControl
    {
        /// <summary>
        /// Same object the caller passed in, so anyone holding it sees what Save writes.
        /// </summary>
        private readonly BLGameClientTextFormat format;
        private readonly TextBox colorTextBox;
        private readonly TextBox weightTextBox;
        private readonly TextBox backgroundColorTextBox;

        public TextFormatControl(string caption, BLGameClientTextFormat format)
        {
            var layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };

            this.format = format;
            Text = caption;
            // The name comes from the caption, so two controls with the same caption get the same
            // name.
            Name = caption + "TextFormatControl";
            Dock = DockStyle.Top;
            Height = 110;
            colorTextBox = AddRow(layoutPanel, "Color", format.Color);
            weightTextBox = AddRow(layoutPanel, "Weight", format.Weight);
            backgroundColorTextBox = AddRow(layoutPanel, "Background", format.BackgroundColor);
            Controls.Add(layoutPanel);
        }

        /// <summary>
        /// The label and then its text box are added. With two columns, the table places them side
        /// by side as one row. The box is named from the caption, for example "Background" gives
        /// "backgroundTextBox".
        /// </summary>
        private static TextBox AddRow(TableLayoutPanel layoutPanel, string caption, string value)
        {
            var textBox = new TextBox { Name = caption.ToLowerInvariant() + "TextBox", Text = value, Dock = DockStyle.Fill };

            layoutPanel.Controls.Add(new Label { Text = caption + ":", AutoSize = true });
            layoutPanel.Controls.Add(textBox);

            return textBox;
        }

        public void Save()
        {
            format.Color = Value(colorTextBox);
            format.Weight = Value(weightTextBox);
            format.BackgroundColor = Value(backgroundColorTextBox);
        }

        /// <summary>
        /// An empty box gives null, so clearing a field unsets it. Text made of spaces is kept as
        /// typed.
        /// </summary>
        private static string Value(TextBox textBox)
        {
            return textBox.Text.Length == 0 ? null : textBox.Text;
        }
    }
}
