/*
 * Converts links between TInternalLink transport objects and InternalLink models, matching the
 * transport type field against the ids in BLMessageInternalLinkTypes. Reading picks the subclass
 * from the matched type and copies the one relevant field plus the name. Writing fills the type
 * and name and leaves the fields of other types null. The list overloads apply these conversions
 * element by element.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.BLConverters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport
{
    /// <summary>
    /// A missing link, or one of a type the session does not know, is null; lists skip them.
    /// </summary>
    public static class InternalLinkTransportConverter
    {
        public static InternalLink Create(TInternalLink transport, BLMessageInternalLinkTypes linkTypes)
        {
            InternalLink link;
            // A null transport, or a type id that matches no InternalLinkType, makes the switch
            // value null, which falls to default. For example, an id the enum does not cover
            // returns null rather than throwing.
            switch (transport?.type.GetBaseGUID().ToLinkType(linkTypes))
            {
                case InternalLinkType.Web:
                    link = new UrlInternalLink(transport.url);
                    break;
                case InternalLinkType.Tournament:
                    link = new TournamentInternalLink(transport.tournament.GetBaseGUID());
                    break;
                case InternalLinkType.TournamentSetting:
                    link = new TournamentSettingInternalLink(transport.tournamentSetting.GetBaseGUID());
                    break;
                default:
                    return null;
            }

            // Name is assigned after the switch because every constructor takes only the target.
            link.Name = transport.name;
            return link;
        }

        public static TInternalLink ConvertToTransport(InternalLink link, BLMessageInternalLinkTypes linkTypes)
        {
            // The null-conditional chains skip PrepareGuid for links of other types, so only the
            // field of the link's own type is set. The type id comes from the enum member's name
            // through ToId.
            return link == null ? null : new TInternalLink
            {
                type = link.LinkType.ToId(linkTypes).PrepareGuid(),
                name = link.Name,
                url = (link as UrlInternalLink)?.Url,
                tournament = (link as TournamentInternalLink)?.TournamentId.PrepareGuid(),
                tournamentSetting = (link as TournamentSettingInternalLink)?.TournamentSettingId.PrepareGuid()
            };
        }

        public static IReadOnlyList<InternalLink> Create(this IEnumerable<TInternalLink> transports, BLMessageInternalLinkTypes linkTypes)
        {
            // A null sequence reads as empty, and links that convert to null are dropped, so the
            // result can be shorter than the input.
            return (transports ?? new TInternalLink[0]).Select(transport => Create(transport, linkTypes)).Where(link => link != null).ToList();
        }

        public static TInternalLink[] Create(this IEnumerable<InternalLink> links, BLMessageInternalLinkTypes linkTypes)
        {
            // A null element becomes a null entry in the array, because ConvertToTransport returns
            // null for it; elements are not skipped in this direction.
            return links.Select(link => ConvertToTransport(link, linkTypes)).ToArray();
        }
    }
}
