using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Accessors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks
{
    /// <summary>
    /// The targets the link editors offer, by link type.
    /// </summary>
    public class InternalLinksData
    {
        public InternalLinksData(IReadOnlyList<InternalLinkTarget> targets)
        {
            Targets = targets;
        }

        public IReadOnlyList<InternalLinkTarget> Targets { get; }
    }

    public class InternalLinkTarget
    {
        public InternalLinkTarget(InternalLinkType linkType, BLBaseGUID id, string name)
        {
            LinkType = linkType;
            Id = id;
            Name = name;
        }

        public InternalLinkType LinkType { get; }

        public BLBaseGUID Id { get; }

        public string Name { get; }
    }

    /// <summary>
    /// Gathers the targets of the links being edited, so each editor can show its own. The server
    /// has no call in this code that lists tournaments or tournament settings.
    /// </summary>
    public class InternalLinksDataService
    {
        private readonly IServer server;

        public InternalLinksDataService(IServer server)
        {
            this.server = server;
        }

        public Task<InternalLinksData> GetInternalLinkData(IEnumerable<InternalLink> links)
        {
            var targets = links.Where(link => link.GetTargetId() != null)
                .Select(link => new InternalLinkTarget(link.LinkType, link.GetTargetId(), link.Name ?? link.GetTargetId().Value))
                .ToList();

            return Task.FromResult(new InternalLinksData(targets));
        }
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Accessors
{
    public static class InternalLinkAccessors
    {
        /// <summary>
        /// The tournament or tournament setting a link leads to; a web link has none.
        /// </summary>
        public static BLBaseGUID GetTargetId(this InternalLink link)
        {
            return (link as TournamentInternalLink)?.TournamentId ?? (link as TournamentSettingInternalLink)?.TournamentSettingId;
        }
    }
}
