/*
 * Shows a small dialog that asks for an image address. The result comes back as OK or Cancel
 * through the buttons' DialogResult, and the text is read through Url.
 */
using System;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader
{
    /// <summary>
    /// Asks for the address of an image; OK is enabled once an address is typed.
    /// </summary>
    internal class ImageUrlForm : Form
    {
        private readonly TextBox urlTextBox = new TextBox { Dock = DockStyle.Top };

        public ImageUrlForm()
        {
            // OK starts disabled, so an empty dialog can only be cancelled or closed.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false, Dock = DockStyle.Right };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };

            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(buttons);
            Controls.Add(urlTextBox);
            Text = "Image URL";
            ClientSize = new System.Drawing.Size(400, 56);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // Enter is tied to OK and Escape to Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Text made only of spaces keeps OK disabled, in line with the Trim in Url.
            urlTextBox.TextChanged += (sender, e) => okButton.Enabled = !string.IsNullOrWhiteSpace(Url);
        }

        /// <summary>
        /// Trimmed on every read, so leading and trailing spaces never reach the caller.
        /// </summary>
        public string Url => urlTextBox.Text.Trim();
    }
}
