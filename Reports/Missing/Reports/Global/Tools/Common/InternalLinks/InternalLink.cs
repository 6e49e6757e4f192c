/*
 * Models where a link points: a web address, a tournament or a tournament setting. Each subclass
 * fixes its LinkType and carries the one value that type needs. All of them share a settable Name.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks
{
    public enum InternalLinkType
    {
        Web,
        Tournament,
        TournamentSetting
    }

    /// <summary>
    /// Where a message or news text leads the player; Name is the link's text.
    /// </summary>
    public abstract class InternalLink
    {
        /// <summary>
        /// A constant per subclass; the converters use it to choose the server id and the transport
        /// field to fill.
        /// </summary>
        public abstract InternalLinkType LinkType { get; }

        public string Name { get; set; }
    }

    public class UrlInternalLink : InternalLink
    {
        public UrlInternalLink(string url)
        {
            Url = url;
        }

        public override InternalLinkType LinkType => InternalLinkType.Web;

        /// <summary>
        /// Set only through the constructor and may be null; nothing here checks its format.
        /// </summary>
        public string Url { get; }
    }

    public class TournamentInternalLink : InternalLink
    {
        public TournamentInternalLink(BLBaseGUID tournamentId)
        {
            TournamentId = tournamentId;
        }

        public override InternalLinkType LinkType => InternalLinkType.Tournament;

        public BLBaseGUID TournamentId { get; }
    }

    public class TournamentSettingInternalLink : InternalLink
    {
        public TournamentSettingInternalLink(BLBaseGUID tournamentSettingId)
        {
            TournamentSettingId = tournamentSettingId;
        }

        public override InternalLinkType LinkType => InternalLinkType.TournamentSetting;

        public BLBaseGUID TournamentSettingId { get; }
    }
}
