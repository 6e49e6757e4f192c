/*
 * Loads from the server the custom tags its games use, as a list of strings. A call that did not
 * load returns the shared empty list instead of an error.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Common.Tags
{
    /// <summary>
    /// The custom tags the server's games carry.
    /// </summary>
    internal class UsedTagsRepository : BaseRepository
    {
        public UsedTagsRepository(IServer server)
            : base(server)
        {
        }

        public async Task<ListCallResult<string>> LoadUsedTags()
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_USED_TAGS, server);

            // Cast expects every returned object to be a string; any other object throws.
            return result.IsLoaded ? new ListCallResult<string>(result.Objects.Cast<string>().ToList()) : ListCallResult<string>.EmptyList;
        }
    }
}
