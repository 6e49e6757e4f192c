using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// The menu of an appearance section's tag list: offers the tags that can still be added, by
    /// type, and adds the chosen one through addTag.
    /// </summary>
    internal interface IGamesClientsTagsMenu
    {
        void ShowTagsMenu(IReadOnlyDictionary<TagType, IReadOnlyList<string>> tags, Action<TagType, string> addTag);
    }

    /// <summary>
    /// A section of the appearance form that writes its edits into its settings.
    /// </summary>
    internal interface IAppearanceControl
    {
        void Save();
    }

    /// <summary>
    /// The tags a section of the appearance form shows, as view models of its stored tags; new
    /// tags come from the predefined ones of the section's types.
    /// </summary>
    internal abstract class GameClientsTagsPresenter<TViewModel, TModel> where TViewModel : AppearanceViewModel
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

        public IReadOnlyList<TModel> GetTags()
        {
            return Tags.Select(ConvertBack).ToList();
        }

        /// <summary>
        /// Offers the predefined tags not shown yet.
        /// </summary>
        public void ShowTagsMenu()
        {
            Menu.ShowTagsMenu(PredefinedTags.ToDictionary(pair => pair.Key,
                pair => (IReadOnlyList<string>)pair.Value.Where(tag => !Tags.Any(shown => shown.Type == pair.Key && shown.Tag == tag)).ToList()), AddTag);
        }

        public void AddTag(TagType type, string tag)
        {
            Tags.Add(CreateTag(type, tag));
        }

        protected abstract TViewModel Convert(TModel tagAppearance);

        protected abstract TModel ConvertBack(TViewModel viewModel);

        protected abstract TViewModel CreateTag(TagType type, string tag);

        /// <summary>
        /// The server keeps colours as HTML colours; none is Color.Empty.
        /// </summary>
        protected static Color ToColor(string color)
        {
            return string.IsNullOrEmpty(color) ? Color.Empty : ColorTranslator.FromHtml(color);
        }

        protected static string ToHtml(Color color)
        {
            return color.IsEmpty ? null : $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }
}
