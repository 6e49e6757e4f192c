/*
 * Declares the Poker games folder, which holds seven reports on club games and tournaments, among
 * them Sit & Go history, tournament settings and players, suspicious hands and table groups. Also
 * declares a tournament tickets descriptor built from a title and a row type with no members.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.SitNGo;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Players;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames
{
    public class PokerGamesFolder : ReportFolder
    {
        /// <summary>
        /// The items keep this order in the folder, and each folder instance makes new descriptor
        /// objects.
        /// </summary>
        public PokerGamesFolder()
            : base("Poker games",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                    new GameClientAppearanceDescriptor(),
                    new PokerTimeoutsSettingsDescriptor(),
                    new SitNGoHistoryDescriptor(),
                    new TournamentSettingsDescriptor(),
                    new TournamentPlayersDescriptor(),
                    new SuspiciousPokerHandsDescriptor(),
                    new PokerTableGroupsDescriptor()
                })
        {
        }
    }

    /// <summary>
    /// Takes only a title, with BLTournamentTicket as its row type.
    /// </summary>
    public class TournamentTicketDescriptor : PlaceholderReport
    {
        public TournamentTicketDescriptor()
            : base("Tournament tickets", typeof(BLTournamentTicket))
        {
        }
    }

    public class BLTournamentTicket : PlaceholderRow
    {
    }
}
