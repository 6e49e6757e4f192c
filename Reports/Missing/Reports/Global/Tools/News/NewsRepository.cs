/*
 * Loads and saves news items through SimplifiedServiceCall, converting between TNews transports
 * and INewsContent with the format converters. Get turns the first TNews in the reply into text
 * content when textContent is set, and into short-full content otherwise. Set packs the content
 * into the block for its format and returns the guid of the TNews the server sends back. In both
 * methods, a reply that did not load or holds no TNews gives CallResult.Empty.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.Trasnsport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News
{
    /// <summary>
    /// A news item goes to the server with the content of its format; its links resolve against
    /// the session's MessageInternalLinkTypes.
    /// </summary>
    internal class NewsRepository : BaseRepository
    {
        public NewsRepository(IServer server)
            : base(server)
        {
        }

        public async Task<CallResult<INewsContent<LocalizedContent>>> Get(BLBaseGUID id)
        {
            // The item id is the only argument of the call.
            var result = await SimplifiedServiceCall.AsyncCallTask(NewsMethodIds.GET_NEWS, server, id);
            // Only the first TNews in the reply is used; any others are ignored.
            var news = result.Objects.OfType<TNews>().FirstOrDefault();
            if (!result.IsLoaded || news == null)
            {
                return CallResult<INewsContent<LocalizedContent>>.Empty;
            }

            // Read on every call rather than cached in the repository.
            var linkTypes = Constants.MessageInternalLinkTypes;
            // When textContent is null the short-full converter is used, so a reply with neither
            // block passes a null shortFullContent to it.
            return new CallResult<INewsContent<LocalizedContent>>(news.textContent != null
                ? TextNewsContentTransportConverter.CreateFromTransport(news.textContent, linkTypes)
                : ShortFullNewsContentTransportConverter.CreateFromTransport(news.shortFullContent, linkTypes));
        }

        /// <summary>
        /// Gives the id the server gave the item.
        /// </summary>
        public async Task<CallResult<BLBaseGUID>> Set(INewsContent<LocalizedContent> content)
        {
            var linkTypes = Constants.MessageInternalLinkTypes;
            // Exactly one block is filled when the content is one of the two known classes; any
            // other INewsContent is sent as a TNews with both blocks null.
            var transport = new TNews
            {
                textContent = content is TextNewsContent text ? TextNewsContentTransportConverter.CreateTransport(text, linkTypes) : null,
                shortFullContent = content is ShortFullNewsContent shortFull ? ShortFullNewsContentTransportConverter.CreateTransport(shortFull, linkTypes) : null
            };
            // The transport travels as the single element of an explicit argument array.
            var result = await SimplifiedServiceCall.AsyncCallTask(NewsMethodIds.SET_NEWS, server, new object[] { transport });
            var saved = result.Objects.OfType<TNews>().FirstOrDefault();
            // The id comes from the guid of the item the server returns, so a new item gets the id
            // the server assigned. A loaded reply without a TNews still gives Empty.
            return result.IsLoaded && saved != null ? new CallResult<BLBaseGUID>(saved.guid.GetBaseGUID()) : CallResult<BLBaseGUID>.Empty;
        }
    }
}
