using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// A message box whose buttons carry the given texts; Show returns the text of the button
    /// clicked, or null when the dialog is closed another way.
    /// </summary>
    public static class MessageDialog
    {
        public static string Show(string text, string caption, MessageBoxIcon icon, bool topMost, string[] buttons, string defaultButton = null, bool escapeCloses = false)
        {
            string answer = null;
            var form = new Form { Text = caption, TopMost = topMost, KeyPreview = escapeCloses, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(10) };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            foreach (var buttonText in buttons.Reverse())
            {
                var button = new Button { Text = buttonText, AutoSize = true };
                button.Click += (sender, e) =>
                {
                    answer = buttonText;
                    form.Close();
                };
                bar.Controls.Add(button);
                if (buttonText == defaultButton)
                {
                    form.AcceptButton = button;
                }
            }

            var image = GetIcon(icon);
            var line = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            if (image != null)
            {
                line.Controls.Add(new PictureBox { Image = image.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
            }

            line.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(500, 0) });
            form.Controls.Add(line);
            form.Controls.Add(bar);
            form.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    form.Close();
                }
            };

            using (form)
            {
                form.ShowDialog();
            }

            return answer;
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
