/*
 * Lets a report show a player's notes either beside a gamer explorer link or as a cell of their
 * own. PlayerNotesGamerExplorerLink carries a PlayerNotes next to the usual gamer and value. Its
 * descriptor passes that PlayerNotes to the public static FormatDescription and FormatIcon of
 * PlayerNotesPropertyDescriptor, so both kinds of cell get the same HTML description and the same
 * note icon. The description holds up to two lines, one per note that exists, with the login and
 * note text HTML-encoded.
 */
using System.Drawing;
using System.Net;
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.PlayerNotes;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.Notes
{
    internal class PlayerNotesGamerExplorerLink : GamerExplorerLink
    {
        public PlayerNotesGamerExplorerLink(BLGamer gamer, System.IComparable value,
            PlayerNotes playerNotes) : base(
            gamer, value)
        {
            // Kept only for the descriptor below, which reads it back to build the description and
            // icon.
            this.PlayerNotes = playerNotes;
        }

        public PlayerNotes PlayerNotes { get; }
    }

    internal class PlayerNotesGamerExplorerLinkPropertyDescriptor : ReportPropertyDescriptor<PlayerNotesGamerExplorerLink>
    {
        public PlayerNotesGamerExplorerLinkPropertyDescriptor()
        {
            // Both formatters just forward link.PlayerNotes to the shared static methods of
            // PlayerNotesPropertyDescriptor.
            this.HasValueDescriptionFormatter(FormatDescription);
            this.AsValueDescriptionHtml();
            this.HasIconFormatter(FormatIcon);
            this.AsRightIcon();
        }

        private static string FormatDescription(PlayerNotesGamerExplorerLink link)
        {
            return PlayerNotesPropertyDescriptor.FormatDescription(link.PlayerNotes);
        }

        private static Image FormatIcon(PlayerNotesGamerExplorerLink link)
        {
            return PlayerNotesPropertyDescriptor.FormatIcon(link.PlayerNotes);
        }
    }

    internal class PlayerNotesPropertyDescriptor : ReportPropertyDescriptor<PlayerNotes>
    {
        public PlayerNotesPropertyDescriptor()
        {
            // Format always returns null, so this cell's visible content comes from the
            // description and icon registered after it.
            this.HasValueFormatter<string>(Format);
            this.AsHtml();
            this.HasValueDescriptionFormatter(FormatDescription);
            this.AsValueDescriptionHtml();
            this.HasIconFormatter(FormatIcon);
        }

        private static string Format(PlayerNotes playerNotes)
        {
            return null;
        }

        public static string FormatDescription(PlayerNotes playerNotes)
        {
            var playerNote = playerNotes.PlayerNote;
            var opponentNote = playerNotes.OpponentNote;
            // Encoded once here and reused in both lines.
            var opponentLogin = WebUtility.HtmlEncode(playerNotes.OpponentLogin);
            var converter = new ColorMarkConverter();
            var stringBuilder = new StringBuilder();
            // Each note is optional: with both null the result is the empty string.
            if (playerNote != null)
            {
                var mark = converter.GetMark(playerNote.Mark);
                stringBuilder.Append("Player note on " + opponentLogin + ": " + mark + " " + WebUtility.HtmlEncode(playerNote.Text));
            }

            // The line break is added whenever this note exists, so if only the opponent note
            // exists the result begins with a line break.
            if (opponentNote != null)
            {
                var mark = converter.GetMark(opponentNote.Mark);
                stringBuilder.AppendLine();
                stringBuilder.Append(opponentLogin + " note on player: " + mark + " " + WebUtility.HtmlEncode(opponentNote.Text));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The icon appears when either note exists, so it marks every non-empty description.
        /// </summary>
        public static Image FormatIcon(PlayerNotes playerNotes)
        {
            if (playerNotes.OpponentNote == null && playerNotes.PlayerNote == null)
            {
                return null;
            }

            return Resources.note_10x10;
        }
    }
}
