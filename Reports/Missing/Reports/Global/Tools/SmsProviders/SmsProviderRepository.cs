/*
 * Loads and saves a single SMS provider through server calls, translating between transport and
 * model with SmsProviderTransportConverter.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    internal class SmsProviderRepository : BaseRepository
    {
        public SmsProviderRepository(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Returns CallResult.Empty when the call did not load or returned no TSmsProvider. If
        /// several come back, the first one is used.
        /// </summary>
        public async Task<CallResult<SmsProvider>> Get(BLBaseGUID id)
        {
            // SmsProviderViewModel.Load calls this with the list row's Guid.
            var result = await SimplifiedServiceCall.AsyncCallTask(SmsProviderMethodIds.GET_SMS_PROVIDER, server, id);
            var transport = result.Objects.OfType<TSmsProvider>().FirstOrDefault();
            return result.IsLoaded && transport != null
                ? new CallResult<SmsProvider>(SmsProviderTransportConverter.Create(transport))
                : CallResult<SmsProvider>.Empty;
        }

        /// <summary>
        /// Reports only whether the call loaded; the objects in the server's reply are not read.
        /// </summary>
        public async Task<bool> Set(SmsProvider provider)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(SmsProviderMethodIds.SET_SMS_PROVIDER, server, new object[] { SmsProviderTransportConverter.ConvertToTransport(provider) });
            return result.IsLoaded;
        }
    }
}
