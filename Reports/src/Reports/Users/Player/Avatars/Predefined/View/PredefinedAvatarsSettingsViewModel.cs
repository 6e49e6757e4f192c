/*
 * Backs the predefined avatars settings window. Load registers for reload notifications, reads the
 * current settings into SettingPacks and fills PackItems with all packs for picking. Commands add
 * a pack by id, open or remove the selected pack, and open documentation. Save writes the ordered
 * pack ids back through the repository, after first offering to drop packs marked deleted.
 * Refresh, driven by ReloadNotifyManager, updates rows on the UI thread, and Close unregisters
 * from it.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View
{
    class PredefinedAvatarsSettingsViewModel : AsyncSaveViewModel, IAsyncLoadViewModel, IViewer
    {
        private readonly AvatarsPackRepository repository;
        private readonly SessionContext context;
        private readonly AvatarsPackService service;

        /// <summary>
        /// SettingPacks holds the packs being edited, in the order they are saved; PackItems is the
        /// pool of packs that can be added.
        /// </summary>
        private ObservableCollection<PredefinedAvatarsSettingsPackViewModel> settingPacks;
        private PredefinedAvatarsSettingsPackViewModel selectedPack;
        private ObservableCollection<AvatarsPackItemViewModel> packItems;

        public PredefinedAvatarsSettingsViewModel(AvatarsPackRepository repository, SessionContext context, AvatarsPackService service)
        {
            this.repository = repository;
            this.context = context;
            this.service = service;
            
            AddPackCommand = new AsyncCommand<BLBaseGUID>(AddPack);
            OpenDocCommand =  new DelegateCommand(() => Helpers.WebDocPages.DOCS_URL_PREDEFINED_AVATARS.Open(context.WebDocPageUrl));
            // Open and remove need a selected pack; the SelectedPack setter re-evaluates these
            // conditions.
            OpenPackCommand = new DelegateCommand(OpenPack, () => SelectedPack != null);
            RemovePackCommand = new DelegateCommand(RemovePack, () => SelectedPack != null);
        }

        public ObservableCollection<PredefinedAvatarsSettingsPackViewModel> SettingPacks
        {
            get => settingPacks;
            set => SetPropertyValue(ref settingPacks, value);
        }

        public PredefinedAvatarsSettingsPackViewModel SelectedPack
        {
            get => selectedPack;
            set
            {
                // Re-raising CanExecuteChanged keeps the open and remove buttons in step with the
                // current selection.
                SetPropertyValue(ref selectedPack, value);
                
                OpenPackCommand.RaiseCanExecuteChanged();
                RemovePackCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<AvatarsPackItemViewModel> PackItems
        {
            get => packItems;
            set => SetPropertyValue(ref packItems, value);
        }

        public AsyncCommand<BLBaseGUID> AddPackCommand { get; }

        public DelegateCommand OpenPackCommand { get; }

        public DelegateCommand RemovePackCommand { get; }

        public ICommand OpenDocCommand { get; }

        /// <summary>
        /// Declares AvatarsPacksReport as the type this viewer watches, so the reload notifications
        /// it receives carry AvatarsPacksReport objects, which Refresh casts to.
        /// </summary>
        public Type TypeObject => typeof(AvatarsPacksReport);

        private async Task AddPack(BLBaseGUID packId)
        {
            // Adding a pack that is already listed does nothing, which keeps ids unique within
            // SettingPacks.
            if (SettingPacks.Select(pack => pack.Id).Contains(packId))
            {
                return;
            }

            var result = await repository.Get(packId);

            SettingPacks.Add(new PredefinedAvatarsSettingsPackViewModel(result.Value, context));
        }

        private void OpenPack()
        {
            service.OpenPack(SelectedPack.Id, false);
        }

        private void RemovePack()
        {
            // Removal happens only after the user answers Yes.
            if (MessageHelper.ShowQuestionMessage("Remove pack from predefined avatars?") != DialogResult.Yes)
            {
                return;
            }

            SettingPacks.Remove(SelectedPack);
        }

        public async Task Load()
        {
            // Registration happens before loading, so reload notifications are received from this
            // point until Close unregisters.
            ReloadNotifyManager.Instance.Register(this);

            var settingResult = await repository.GetSettings();
            var settingsPackViewModels = settingResult.Value.Select(pack => new PredefinedAvatarsSettingsPackViewModel(pack, context));

            SettingPacks = new ObservableCollection<PredefinedAvatarsSettingsPackViewModel>(settingsPackViewModels);

            // int.MaxValue is passed as the final argument to Find, along with null and false.
            var packsResult = await repository.Find(null, false, int.MaxValue);
            var packItemViewModels = packsResult.Value.Select(item => new AvatarsPackItemViewModel(item));
            
            PackItems = new ObservableCollection<AvatarsPackItemViewModel>(packItemViewModels);
        }

        protected override async Task Save()
        {
            // Deleted packs block the save, and the user can either drop them and continue or
            // cancel.
            if (SettingPacks.Any(pack => pack.IsDeleted))
            {
                var answer = MessageDialog.Show("Unable to save settings with 'Deleted' packs.\nRemove 'Deleted' packs and save settings?", "Save", MessageBoxIcon.Question, true, new[] { "Remove and save", Properties.Resources.CANCEL });

                // The answer is compared with the button text, so this string must stay identical
                // to the first button label.
                if (answer != "Remove and save")
                {
                    return;
                }

                // The collection is replaced, not edited in place, and the setter raises change
                // notification for the new list.
                SettingPacks = new ObservableCollection<PredefinedAvatarsSettingsPackViewModel>(SettingPacks.Where(pack => !pack.IsDeleted));
            }

            // Ids are sent in their displayed order.
            var ids = SettingPacks.Select(pack => pack.Id).ToList();
            var result = await repository.SetSettings(ids);

            OnSave(result);
        }

        public void Refresh(IReadOnlyList<BLBase> objects, IReadOnlyList<object> parameters)
        {
            var reports = objects.Cast<AvatarsPacksReport>();

            // Notifications can arrive off the UI thread, so the update is marshalled to the
            // dispatcher; if there is no dispatcher, nothing is updated.
            System.Windows.Application.Current.Dispatcher?.Invoke(() => Refresh(reports));
        }

        private void Refresh(IEnumerable<AvatarsPacksReport> reports)
        {
            foreach (var report in reports)
            {
                // Rows are matched on the base form of the report guid. SingleOrDefault throws if
                // two rows share an id, and AddPack's duplicate check prevents additions from
                // causing that.
                var pack = SettingPacks.SingleOrDefault(item => item.Id.Equals(report.Guid.GetBase()));

                // Reports for packs not in the settings are ignored.
                if (pack == null)
                {
                    continue;
                }

                switch (report.StatusState)
                {
                    case ObjectStatus.Modified:
                        // A modified pack's row is replaced with a new view model, which refreshes
                        // its name, status and avatars.
                        SettingPacks[SettingPacks.IndexOf(pack)] = new PredefinedAvatarsSettingsPackViewModel(report, context);
                        break;
                    case ObjectStatus.Deleted:
                        // A deleted pack stays listed but is marked Deleted, so the next Save asks
                        // to remove it.
                        pack.SetStatus(AvatarsPackStatus.Deleted);
                        break;
                }
            }
        }

        public void Reset()
        {
        }

        protected override void Close()
        {
            // Unregisters before closing, pairing with the registration in Load.
            ReloadNotifyManager.Instance.Unregister(this);

            base.Close();
        }
    }
}
