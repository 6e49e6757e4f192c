/*
 * Builds a fixed-size modal dialog in code: a two-column table with a label and a text box per
 * value, and a row of OK and Cancel buttons. Ask shows it, reads both values and disposes it.
 */
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Dialog asking for two values, such as a user and password or a server's name and address.
    /// </summary>
    internal class InputForm : Form
    {
        private readonly TextBox first = new TextBox { Dock = DockStyle.Fill };

        private readonly TextBox second = new TextBox { Dock = DockStyle.Fill };

        public InputForm(string caption, string firstLabel, string firstValue, string secondLabel, string secondValue, bool secondHidden)
        {
            Text = caption;
            Width = 360;
            Height = 150;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            first.Text = firstValue;
            second.Text = secondValue;
            // Masks only the second box, as for a password.
            second.UseSystemPasswordChar = secondHidden;

            // A button with a DialogResult closes the modal form with that result when clicked.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };

            // The right-to-left flow puts the first control, Cancel, at the right edge and OK to
            // its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // Labels take their own width and the text boxes fill the rest.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = firstLabel, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(first, 1, 0);
            table.Controls.Add(new Label { Text = secondLabel, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(second, 1, 1);
            table.Controls.Add(buttons, 0, 2);
            // The button row spans both columns.
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Only the first value is trimmed; spaces in the second are kept.
        /// </summary>
        public string First => first.Text.Trim();

        public string Second => second.Text;

        /// <summary>
        /// The two values, or null when the user cancels.
        /// </summary>
        public static string[] Ask(string caption, string firstLabel, string firstValue, string secondLabel, string secondValue, bool secondHidden = false)
        {
            using (var form = new InputForm(caption, firstLabel, firstValue, secondLabel, secondValue, secondHidden))
            {
                // Values are read before the using block disposes the form.
                return form.ShowDialog() == DialogResult.OK ? new[] { form.First, form.Second } : null;
            }
        }
    }
}
