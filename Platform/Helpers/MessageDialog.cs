using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
<<<<<<< HEAD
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
=======
    /// A message box with buttons of the caller's texts; Show returns the text of the button
    /// clicked, or null when a cancelable dialog is closed without one.
    /// </summary>
    public static class MessageDialog
    {
        public static string Show(string text, string caption, MessageBoxIcon icon, bool cancelable, string[] buttons, string defaultButton = null, bool topMost = false)
        {
            string result = null;

            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ControlBox = cancelable, ShowInTaskbar = false, TopMost = topMost, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
                var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };

                layout.Controls.Add(new PictureBox { Image = GetIcon(icon)?.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) });
                layout.Controls.Add(row);
                layout.SetColumnSpan(row, 2);

                foreach (var name in buttons.Reverse())
                {
                    var button = new Button { Text = name, AutoSize = true };

                    button.Click += (sender, e) =>
                    {
                        result = name;
                        form.Close();
                    };
                    row.Controls.Add(button);

                    if (name == defaultButton)
                    {
                        form.AcceptButton = button;
                    }
                }

                form.Controls.Add(layout);
                form.ShowDialog();
            }

            return result;
>>>>>>> users2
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
