/*
 * Paired disable and enable actions for poker table groups, differing only in the first flag
 * passed to the shared base, their caption and their permission name.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    internal class DisablePokerTableGroup : BaseEnableDisablePokerAction
    {
        public DisablePokerTableGroup() : base(false, false)
        {
        }

        public override string GetCaption() => "Disable table";

        /// <summary>
        /// The permission name is separate from the caption text, so editing one leaves the other
        /// unchanged.
        /// </summary>
        protected override string Permission => "Disable poker table group";
    }

    internal class EnablePokerTableGroup : BaseEnableDisablePokerAction
    {
        public EnablePokerTableGroup() : base(true, false)
        {
        }

        public override string GetCaption() => "Enable table";
        protected override string Permission => "Enable poker table group";
    }
}
