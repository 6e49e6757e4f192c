using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// The menu of an appearance section's tag list.
    /// </summary>
    internal interface IGamesClientsTagsMenu
    {
    }

    /// <summary>
    /// A section of the appearance form that writes its edits into its settings.
    /// </summary>
    internal interface IAppearanceControl
    {
        void Save();
    }

    /// <summary>
    /// The tags a section of the appearance form shows, as view models of its stored tags.
    /// </summary>
    internal abstract class GameClientsTagsPresenter<TViewModel, TModel>
    {
        protected GameClientsTagsPresenter(IGamesClientsTagsMenu menu, IReadOnlyDictionary<TagType, IReadOnlyList<string>> predefinedTags)
        {
            Menu = menu;
            PredefinedTags = predefinedTags;
        }

        protected IGamesClientsTagsMenu Menu { get; }

        protected IReadOnlyDictionary<TagType, IReadOnlyList<string>> PredefinedTags { get; }

        public ObservableCollection<TViewModel> Tags { get; } = new ObservableCollection<TViewModel>();

        /// <summary>
        /// The shown tags become the given ones.
        /// </summary>
        public void CopyTags(IEnumerable<TModel> tags)
        {
            Tags.Clear();

            foreach (var tag in tags)
            {
                Tags.Add(Convert(tag));
            }
        }

        protected abstract TViewModel Convert(TModel tagAppearance);

        protected abstract TModel ConvertBack(TViewModel viewModel);

        protected abstract TViewModel CreateTag(TagType type, string tag);
    }
}
