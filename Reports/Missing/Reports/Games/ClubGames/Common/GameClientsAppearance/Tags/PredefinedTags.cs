using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags
{
    /// <summary>
    /// The tags the appearance dialog offers: the server's attributes and statuses and the custom tags in use.
    /// </summary>
    internal class PredefinedTags
    {
        public List<string> TableAttributes { get; set; }

        public List<string> TournamentAttributes { get; set; }

        public List<string> TournamentStatuses { get; set; }

        public IReadOnlyList<string> CustomTags { get; set; }
    }
}
