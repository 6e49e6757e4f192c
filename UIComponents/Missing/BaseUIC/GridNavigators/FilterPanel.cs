/*
 * Builds a wrapping row of caption labels and editors from the view model's filter fields, ending
 * with an Apply button that runs ApplyFilterCommand. The row is rebuilt whenever the view model
 * reports FilterFields changed, and it is hidden when there are no fields. After the controls are
 * placed, each field's Load is awaited in turn.
 */
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The filter of the current report above its grid: a caption and editor per field, and Apply.
    /// </summary>
    public class FilterPanel : FlowLayoutPanel
    {
        private readonly GridNavigatorViewModel viewModel;
        private readonly Button applyButton = new Button { Name = "applyFilterButton", Text = "Apply" };

        public FilterPanel(GridNavigatorViewModel viewModel)
        {
            this.viewModel = viewModel;
            AutoSize = true;
            applyButton.Click += (sender, e) => viewModel.ApplyFilterCommand.Execute(null);
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(GridNavigatorViewModel.FilterFields))
                {
                    ShowFields();
                }
            };
            ShowFields();
        }

        private async void ShowFields()
        {
            var fields = viewModel.FilterFields;

            Controls.Clear();
            foreach (var field in fields)
            {
                Controls.Add(new Label { Text = field.Caption + ":", AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
                Controls.Add(field.Editor);
            }
            Controls.Add(applyButton);
            Visible = fields.Count > 0;

            // Fields load one after another, and only once all editors are on the panel; a field
            // whose Load is null is skipped.
            foreach (var field in fields.Where(field => field.Load != null))
            {
                await field.Load();
            }
        }
    }
}
