/*
 * Windows Forms control for editing one appearance section's tags through a
 * GameClientsTagsPresenter. The presenter owns the tag view models; the list box mirrors the
 * presenter's Tags collection whenever it changes, and the property grid edits whichever tag is
 * selected. Adding goes through the presenter's menu and removing through its collection. Save
 * converts the presenter's tags back to models and passes them to the callback supplied by the
 * section.
 */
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
        /// <summary>
        /// Items are shown by their Tag property.
        /// </summary>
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
            // Removing from Tags raises CollectionChanged, which refreshes the list.
            removeButton.Click += (sender, e) => presenter.Tags.Remove(tagsListBox.SelectedItem as TViewModel);
            // The grid edits the selected view model object itself, so changes need no separate
            // copy step.
            tagsListBox.SelectedIndexChanged += (sender, e) => tagPropertyGrid.SelectedObject = tagsListBox.SelectedItem;
            // Subscribed before CopyTags, so the tags copied in on the next line already fill the
            // list.
            presenter.Tags.CollectionChanged += (sender, e) => ShowTags();
            presenter.CopyTags(tags);
        }

        public GameClientsTagsPresenter<TViewModel, TModel> Presenter { get; }

        private void ShowTags()
        {
            tagsListBox.Items.Clear();
            // The whole list is rebuilt on every change.
            tagsListBox.Items.AddRange(Presenter.Tags.Cast<object>().ToArray());
        }

        public void Save()
        {
            // GetTags produces the model list handed to the section's callback, such as a SetTags
            // method.
            save(Presenter.GetTags());
        }
    }
}
