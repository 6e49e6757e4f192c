using System;
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common
{
    /// <summary>
    /// Asks which machines of a game to reset: a warning, one choice per reset parameter (the first
    /// chosen) and Reset, which runs OnReset and closes the form.
    /// </summary>
    internal class ResetSlotGameForm : Form
    {
        private readonly Label warning = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(0, 0, 0, 8) };

        private readonly FlowLayoutPanel parameters = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        public ResetSlotGameForm()
        {
            Width = 420;
            Height = 220;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            Padding = new Padding(8);

            var reset = new Button { Text = "Reset" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };

            reset.Click += (sender, args) =>
            {
                OnReset?.Invoke();
                Close();
            };
            buttons.Controls.AddRange(new Control[] { cancel, reset });
            Controls.AddRange(new Control[] { parameters, warning, buttons });
            CancelButton = cancel;
        }

        public string WarningText
        {
            get { return warning.Text; }
            set { warning.Text = value; }
        }

        public Action OnReset { get; set; }

        /// <summary>
        /// The index of the chosen reset parameter, in the order they were added.
        /// </summary>
        public int ResetParameterIndex
        {
            get { return parameters.Controls.OfType<RadioButton>().ToList().FindIndex(button => button.Checked); }
        }

        public void AddResetParameter(string text)
        {
            parameters.Controls.Add(new RadioButton { Text = text, AutoSize = true, Checked = parameters.Controls.Count == 0 });
        }
    }
}
