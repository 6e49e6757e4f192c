/*
 * Builds a table that maps each of six PlayerHandAttributeType values to a GUID read from the
 * given PlayerHandAttributeTypeIds, and hands it to the GuidEnumConverter base.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute
{
    internal class PlayerHandAttributeTypeEnumConverter
        : GuidEnumConverter<PlayerHandAttributeType>
    {
        /// <summary>
        /// The GUIDs come from the ids object passed in, so two converters built from different ids
        /// objects hold different tables; each key appears once, so the table has no duplicate
        /// keys.
        /// </summary>
        public PlayerHandAttributeTypeEnumConverter(
            PlayerHandAttributeTypeIds playerHandAttributeType) : base(new System.Collections.Generic.Dictionary
            <PlayerHandAttributeType, BLBaseGUID>
        {
            [PlayerHandAttributeType.Pbl] = playerHandAttributeType.Pbl,
            [PlayerHandAttributeType.Fr] = playerHandAttributeType.Fr,
            [PlayerHandAttributeType.Fe] = playerHandAttributeType.Fe,
            [PlayerHandAttributeType.Fsh] = playerHandAttributeType.Fsh,
            [PlayerHandAttributeType.NewPlayer] = playerHandAttributeType.NewPlayer,
            [PlayerHandAttributeType.Ace] = playerHandAttributeType.Ace,
        })
        {
        }
    }
}
