/*
 * Backs the history window for one player notification. The constructor stores the notification
 * id, repository and session context. Load, called after construction, asks the repository for
 * that notification's history and wraps each entry in a NotificationHistoryItemViewModel, which is
 * added to Items. The session context is passed to every item and also supplies the documentation
 * base URL used by the help command.
 */
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.BizLogic;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class NotificationHistoryViewModel : BaseLoadingViewModel, IAsyncLoadViewModel
    {
        private readonly BLBaseGUID playerNotificationId;
        private readonly PlayerNotificationRepository repository;
        private readonly SessionContext context;

        private ObservableCollection<NotificationHistoryItemViewModel> items;

        public NotificationHistoryViewModel(BLBaseGUID playerNotificationId, PlayerNotificationRepository repository, SessionContext context)
        {
            this.playerNotificationId = playerNotificationId;
            this.repository = repository;
            this.context = context;

            Items = new ObservableCollection<NotificationHistoryItemViewModel>();

            OpenHelpCommand = new DelegateCommand(() => WebDocPages.DOCS_URL_BOUNTY_JACKPOT.Open(context.WebDocPageUrl));
        }

        public ICommand OpenHelpCommand { get; }

        public ObservableCollection<NotificationHistoryItemViewModel> Items
        {
            get => items;
            set => SetPropertyValue(ref items, value);
        }

        /// <summary>
        /// Adds to the existing Items and clears nothing first, so each call appends the full
        /// history again. When the repository result is not loaded, Items stays as it was and
        /// nothing is reported.
        /// </summary>
        public async Task Load()
        {
            var result = await repository.GetHistory(playerNotificationId);
            if (result.IsLoaded)
            {
                foreach (var item in result.Value)
                {
                    var viewModel = new NotificationHistoryItemViewModel(item, context);
                    Items.Add(viewModel);
                }
            }
        }
    }
}
