using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance
{
    /// <summary>
    /// Defines the appearance for the whole section of the game filter UI.
    /// </summary>
    public class BLGameClientGamesFilterAppearance : BLGameClientAppearanceSection
    {
        private readonly List<BLTagAppearanceWithIcon> tags;

        /// <summary>
        /// Provides the default appearance for this UI section (i.e. disabled and a black background).
        /// </summary>
        public BLGameClientGamesFilterAppearance()
        {
            // Starts with no tags, so Tags is an empty list rather than null.
            this.tags = new List<BLTagAppearanceWithIcon>();
        }

        /// <summary>
        /// Provides an appearance for this UI section based on the given parameters.
        /// </summary>
        /// <param name="enabled">Tells whether the appearance should be enabled or not.</param>
        /// <param name="tags">The appearance of the available tags to filter the shown games to show.</param>
        public BLGameClientGamesFilterAppearance(bool enabled, List<BLTagAppearanceWithIcon> tags) : base(enabled)
        {
            // The caller's list is kept, not copied, so later changes the caller makes to it show
            // up in Tags and SetTags writes into it.
            this.tags = tags;
        }

        /// <summary>
        /// Returns all available <see cref="BLTagAppearanceWithIcon">tags</see>.
        /// </summary>
        public IReadOnlyList<BLTagAppearanceWithIcon> Tags => this.tags.AsReadOnly();

        /// <summary>
        /// Sets the available <see cref="BLTagAppearanceWithIcon">tags</see> to the given tags.
        /// </summary>
        /// <param name="tags">The <see cref="BLTagAppearanceWithIcon">tags</see> to be set.</param>
        public void SetTags(IReadOnlyList<BLTagAppearanceWithIcon> tags)
        {
            // Clearing happens before copying, so passing this object's own Tags view leaves the
            // list empty. A null argument makes AddRange throw after the old tags are already
            // gone.
            this.tags.Clear();
            this.tags.AddRange(tags);
        }
    }
}
