/*
 * Edit dialog for one SMS provider. The constructor picks the list row that matches the given id;
 * choosing another row renames the dialog and reloads it. Load fetches the provider through the
 * repository and builds one face view model per face name found in either the configs or the
 * statistics. Save sends a rebuilt provider only if a face changed; otherwise it just closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View
{
    /// <summary>
    /// Edits the faces of one provider; the other editable providers of the list can be chosen
    /// instead. Save sends the provider only when a face changed.
    /// </summary>
    internal class SmsProviderViewModel : AsyncSaveViewModel, IAsyncLoadViewModel
    {
        private readonly SmsProviderRepository repository;
        private SmsProviderReport selectedProvider;
        private SmsProvider provider;
        /// <summary>
        /// Starts empty, so the view has a list to bind to before the first load.
        /// </summary>
        private IReadOnlyList<SmsProviderFaceViewModel> faces = new SmsProviderFaceViewModel[0];

        public SmsProviderViewModel(IList<SmsProviderReport> providers, string name, BLBaseGUID id, SmsProviderRepository repository)
        {
            this.repository = repository;
            Providers = providers.ToList();
            // Null when the id matches no row.
            selectedProvider = Providers.FirstOrDefault(item => item.Guid.Equals(id));
            Name = name;
        }

        public IReadOnlyList<SmsProviderReport> Providers { get; }

        public string Name { get; private set; }

        public SmsProviderReport SelectedProvider
        {
            get { return selectedProvider; }
            set
            {
                // Reloads only for an actual change to a non-null row.
                if (SetPropertyValue(ref selectedProvider, value) && value != null)
                {
                    Name = value.Name;
                    OnPropertyChanged(nameof(Name));
                    // The task is discarded because a setter cannot await; IsLoading reflects
                    // progress meanwhile.
                    _ = Load();
                }
            }
        }

        public IReadOnlyList<SmsProviderFaceViewModel> Faces
        {
            get { return faces; }
            private set { SetPropertyValue(ref faces, value); }
        }

        public async Task Load()
        {
            IsLoading = true;
            var result = await repository.Get(selectedProvider.Guid);
            provider = result.Value;
            // Face names are the distinct union, configs first: configs A, B and statistics B, C
            // give A, B, C. A failed load leaves no faces.
            Faces = provider == null
                ? new SmsProviderFaceViewModel[0]
                : provider.FaceConfigs.Select(config => config.Face)
                    .Union(provider.FaceStatistics.Select(statistics => statistics.Face))
                    .Select(face => new SmsProviderFaceViewModel(face, provider.GetConfig(face), provider.FaceStatistics.FirstOrDefault(statistics => statistics.Face == face)))
                    .ToList();
            IsLoading = false;
        }

        protected override async Task Save()
        {
            if (provider == null || !Faces.Any(face => face.IsChanged))
            {
                Close();
                return;
            }

            // Statistics are carried over unchanged; ConvertToTransport leaves them out anyway.
            var changed = new SmsProvider(provider.Id, provider.Type, Faces.Select(face => face.ToConfig()).ToList(), provider.FaceStatistics);
            OnSave(await repository.Set(changed));
        }
    }
}
