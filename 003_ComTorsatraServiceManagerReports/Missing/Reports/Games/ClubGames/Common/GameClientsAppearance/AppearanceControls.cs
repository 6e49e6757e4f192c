using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// A section's tags: the list, the selected tag's appearance to edit, and buttons to add a tag
    /// from the presenter's menu or remove the selected one; Save hands the tags to the section.
    /// </summary>
    internal class AppearanceTagsControl<TViewModel, TModel> : UserControl, IAppearanceControl where TViewModel : AppearanceViewModel
    {
        private readonly ListBox tagsListBox = new ListBox { Name = "tagsListBox", Dock = DockStyle.Left, Width = 160, DisplayMember = "Tag" };
        private readonly PropertyGrid tagPropertyGrid = new PropertyGrid { Name = "tagPropertyGrid", Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        private readonly Action<IReadOnlyList<TModel>> save;

        public AppearanceTagsControl(GameClientsTagsPresenter<TViewModel, TModel> presenter, IEnumerable<TModel> tags, Action<IReadOnlyList<TModel>> save)
        {
            var addButton = new Button { Text = "Add tag...", Dock = DockStyle.Bottom };
            var removeButton = new Button { Text = "Remove tag", Dock = DockStyle.Bottom };

            Presenter = presenter;
            this.save = save;
            Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { tagPropertyGrid, tagsListBox, addButton, removeButton });
            addButton.Click += (sender, e) => presenter.ShowTagsMenu();
            removeButton.Click += (sender, e) => presenter.Tags.Remove(tagsListBox.SelectedItem as TViewModel);
            tagsListBox.SelectedIndexChanged += (sender, e) => tagPropertyGrid.SelectedObject = tagsListBox.SelectedItem;
            presenter.Tags.CollectionChanged += (sender, e) => ShowTags();
            presenter.CopyTags(tags);
        }

        public GameClientsTagsPresenter<TViewModel, TModel> Presenter { get; }

        private void ShowTags()
        {
            tagsListBox.Items.Clear();
            tagsListBox.Items.AddRange(Presenter.Tags.Cast<object>().ToArray());
        }

        public void Save()
        {
            save(Presenter.GetTags());
        }
    }

    /// <summary>
    /// Colour, weight and background of one client's text; Save writes them into the format.
    /// </summary>
    internal class TextFormatControl : GroupBox, IAppearanceControl
    {
        private readonly BLGameClientTextFormat format;
        private readonly TextBox colorTextBox;
        private readonly TextBox weightTextBox;
        private readonly TextBox backgroundColorTextBox;

        public TextFormatControl(string caption, BLGameClientTextFormat format)
        {
            var layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };

            this.format = format;
            Text = caption;
            Name = caption + "TextFormatControl";
            Dock = DockStyle.Top;
            Height = 110;
            colorTextBox = AddRow(layoutPanel, "Color", format.Color);
            weightTextBox = AddRow(layoutPanel, "Weight", format.Weight);
            backgroundColorTextBox = AddRow(layoutPanel, "Background", format.BackgroundColor);
            Controls.Add(layoutPanel);
        }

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

        private static string Value(TextBox textBox)
        {
            return textBox.Text.Length == 0 ? null : textBox.Text;
        }
    }
}
