/*
 * Appearance section that holds the colouring for tournament statuses as a list of tag
 * appearances, exposed only through a read-only view.
 */
using System.Collections.Generic;

using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.TournamentStatusColoring
{
    public class BLGameClientTournamentStatusColoring : BLGameClientAppearanceSection
    {
        public BLGameClientTournamentStatusColoring()
        {
            statuses = new List<BLTagAppearance>();
        }

        public BLGameClientTournamentStatusColoring(bool enabled, List<BLTagAppearance> statuses) : 
            base(enabled)
        {
            // The caller's list is stored itself, not copied, so later changes to it show through
            // Statuses.
            this.statuses = statuses;
        }

        private readonly List<BLTagAppearance> statuses;
        
        /// <summary>
        /// AsReadOnly wraps the live list, so the wrapper reflects later SetStatuses calls.
        /// </summary>
        public IReadOnlyList<BLTagAppearance> Statuses => statuses.AsReadOnly();

        /// <summary>
        /// Clears and refills the same list object in place. A null argument throws only after the
        /// list has already been cleared.
        /// </summary>
        public void SetStatuses(IReadOnlyList<BLTagAppearance> statuses)
        {
            this.statuses.Clear();
            this.statuses.AddRange(statuses);
        }
    }
}
