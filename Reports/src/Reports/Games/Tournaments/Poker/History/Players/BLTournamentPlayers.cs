/*
 * Builds on BLSitNGoPlayers to present a tournament player record. It adds a read-only
 * TournamentName column that reads the inherited Name, and overrides the property order list so
 * that this column comes first.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Players
{
    [ClassVersion("1.40")]
    internal class BLTournamentPlayers : BLSitNGoPlayers
    {
        protected BLTournamentPlayers()
        {
        }

        /// <summary>
        /// Passes the player object and server straight to the base constructor, with no extra
        /// setup.
        /// </summary>
        protected BLTournamentPlayers(TTournamentPlayer obj, IServer server) : base(obj, server)
        {
        }

        [CommonCategory]
        [DisplayText("Tournament name")]
        public string TournamentName
        {
            get { return this.Name; }
        }

        public override string[] GetOrderProperties()
        {
            // Entries are plain strings with no compile-time check, so renaming TournamentName
            // means updating its entry here too.
            return new[]
                {
                    "TournamentName", "Face", "ShortId", "Login", "NicknameValue", "Status",
                    "ContributionDetails", "TotalBuyInPrizeFee", "BuyIn", "RebuyDetails", "Addon", "AdditionalBuyIn",
                    "TotalFeesDetails", "ActualFees", "KnockoutFeeDetails", "Place", "Prize", "PrizeType",
                    "KnockoutBounty", "BountyJackpotWin", "Comppoints", "Details",
                    "StartingStack", "FinishingStack", "RegistratorLogin", "IpAddresses", "LoginDeviceId",
                    "Clients", "OperatingSystems", "Statistics"
                };
        }
    }
}
