/*
 * Carries a levels-visibility value for a game client appearance section. Both constructors only
 * store that value, and the second one also passes its enabled flag to the base section.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.OtherAppearance
{
    public class BLGameClientOtherAppearance : BLGameClientAppearanceSection
    {
        /// <summary>
        /// The base gets no enabled flag here, so its state is left to the base's parameterless
        /// constructor.
        /// </summary>
        public BLGameClientOtherAppearance( BLBaseGUID levelsVisibility ) =>
            LevelsVisibility = levelsVisibility;

        public BLGameClientOtherAppearance( bool enabled, BLBaseGUID levelsVisibility ) : base( enabled ) =>
            LevelsVisibility = levelsVisibility;

        public BLBaseGUID LevelsVisibility { get; set; }
    }
}
