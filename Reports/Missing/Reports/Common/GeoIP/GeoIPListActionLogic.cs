using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// Opens the providers form, loads the server's GeoIP providers and offers every type of the
    /// session dictionary DYID_GEOIP_PROVIDER_TYPES (a type with no provider yet is set up by
    /// saving it) and runs the form's requests: each calls its server method, reads the providers
    /// again and answers through the bean's UpdateGUIAfter* handler.
    /// </summary>
    internal class GeoIPListActionLogic
    {
        private readonly IServer server;
        private readonly GeoIpBean bean;
        private IReadOnlyList<BLGeoIpProvider> providers = new BLGeoIpProvider[0];

        public GeoIPListActionLogic(IServer server)
        {
            this.server = server;
            bean = new GeoIpBean
            {
                ChangeProvider = ChangeProvider,
                Save = Save,
                ActivateProvider = ActivateProvider,
                CheckIP = CheckIP,
                UpdateDB = UpdateDB,
                GeoIpProviderTypes = new BLGeoIpProviderTypes(SessionDataCache.Instance[server].Dictionaries.GetDictionary("DYID_GEOIP_PROVIDER_TYPES"))
            };
        }

        /// <summary>
        /// The active provider is shown first.
        /// </summary>
        public async Task Call()
        {
            new GeoIpForm(bean).Show();

            var isLoaded = await LoadProviders();
            if (isLoaded)
            {
                var names = bean.GeoIpProviderTypes.Names;
                bean.ProviderTypes = names.Keys.Concat(providers.Select(provider => provider.Type)).Distinct().ToDictionary(type => type, type => names.TryGetValue(type, out var name) ? name : type.Value);
                bean.SelectedProviderType = (providers.FirstOrDefault(provider => provider.Active) ?? providers.FirstOrDefault())?.Type;
                SelectProvider();
            }

            bean.UpdateGUIAfterLoading?.Invoke(isLoaded);
        }

        private async Task<bool> LoadProviders()
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(GeoIpMethodIds.GET_GEOIP_PROVIDERS, server, typeof(BLGeoIpProvider));
            if (result.IsLoaded)
            {
                providers = result.Objects.Cast<BLGeoIpProvider>().ToList();
                SelectProvider();
            }

            return result.IsLoaded;
        }

        private void SelectProvider()
        {
            bean.SelectedProvider = providers.FirstOrDefault(provider => provider.Type.Equals(bean.SelectedProviderType)) ?? NewProvider(bean.SelectedProviderType);
        }

        /// <summary>
        /// A provider of a type the server has none of yet: not active until saved and activated.
        /// </summary>
        private BLGeoIpProvider NewProvider(BLBaseGUID type)
        {
            return type == null ? null : (BLGeoIpProvider)Activator.CreateInstance(typeof(BLGeoIpProvider), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { new TGeoIpProvider { type = type.PrepareGuid() }, server }, null);
        }

        /// <summary>
        /// Runs the call on the selected provider, then reads the providers again.
        /// </summary>
        private async Task<bool> CallAndReload(MethodId methodId, object parameter)
        {
            return (await SimplifiedServiceCall.AsyncCallTask(methodId, server, new[] { parameter })).IsLoaded && await LoadProviders();
        }

        private void ChangeProvider()
        {
            SelectProvider();
            bean.UpdateGUIAfterLoading?.Invoke(true);
        }

        private async void Save()
        {
            bean.UpdateGUIAfterSaving?.Invoke(await CallAndReload(GeoIpMethodIds.SET_GEOIP_PROVIDER, bean.SelectedProvider.GetTransport()));
        }

        private async void ActivateProvider()
        {
            bean.UpdateGUIAfterActivationProvider?.Invoke(await CallAndReload(GeoIpMethodIds.ACTIVATE_GEOIP_PROVIDER, bean.SelectedProviderType.PrepareGuid()));
        }

        private async void UpdateDB()
        {
            bean.UpdateGUIAfterUpdateDb?.Invoke(await CallAndReload(GeoIpMethodIds.UPDATE_GEOIP_DB, bean.SelectedProviderType.PrepareGuid()));
        }

        /// <summary>
        /// An address that no range of the active provider holds has no location.
        /// </summary>
        private async void CheckIP()
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(GeoIpMethodIds.CHECK_IP_LOCATION, server, new object[] { bean.Ip });
            var location = result.Objects.OfType<TIpLocation>().FirstOrDefault();

            bean.IpLocation = location == null ? null : new IpLocation(location.country, location.region, location.city);
            bean.UpdateGUIAfterIpChecking?.Invoke(result.IsLoaded);
        }
    }
}
