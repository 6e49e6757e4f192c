/*
 * Drives the create, view, edit and resend dialog for a player notification. Static factories
 * choose the operation type and an optional notification id. The constructor builds child view
 * models for channels, audience (rule or specific players), schedule, message content and two
 * images, and locks them all in View mode. Load fetches the access rules first, then the
 * notification, and pushes its data into the children. Save reads the children back into a
 * PlayerNotification and sends it to the repository. The selected filter type decides which
 * audience child validates and which one Save reads.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.CommManagers.DictionaryService;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Logging;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Items;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal partial class PlayerNotificationViewModel : AsyncValidateSaveViewModel, IAsyncLoadViewModel
    {
        /// <summary>
        /// Shared with the child view models and with the dialog opened by Resend.
        /// </summary>
        private readonly IMessenger messenger;
        private readonly SessionContext context;
        private readonly PlayerNotificationService service;

        private PlayerNotificationFilterType selectedFilterType;

        /// <summary>
        /// Null for new notifications. SetData clears it when cloning, so Save stores a new record
        /// instead of overwriting the source.
        /// </summary>
        private BLBaseGUID playerNotificationId;
        public MessageImageViewModel MessageIconViewModel { get; }
        public MessageImageViewModel BigImageViewModel { get; }
        
        public static PlayerNotificationViewModel CreateNotification(IMessenger messenger, SessionContext context, PlayerNotificationService service)
        {
            return new PlayerNotificationViewModel(messenger, context, OperationType.Create, service, null);
        }

        /// <summary>
        /// Starts a create dialog with the given players already selected, which also switches the
        /// audience to SpecificPlayers. A null list leaves the defaults in place.
        /// </summary>
        public static PlayerNotificationViewModel CreateNotificationForPlayers(IMessenger messenger, SessionContext context, PlayerNotificationService service, 
            IReadOnlyList<BLUser> players)
        {
            var result = CreateNotification(messenger, context, service);
            result.SetSpecificPlayers(players);
            return result;
        }

        public static PlayerNotificationViewModel ViewNotification(IMessenger messenger, SessionContext context, PlayerNotificationService service, BLBaseGUID playerNotificationId)
        {
            return new PlayerNotificationViewModel(messenger, context, OperationType.View, service, playerNotificationId);
        }
        
        public static PlayerNotificationViewModel EditNotification(IMessenger messenger, SessionContext context, PlayerNotificationService service, BLBaseGUID playerNotificationId)
        {
            return new PlayerNotificationViewModel(messenger, context, OperationType.Edit, service, playerNotificationId);
        }

        /// <summary>
        /// Resend opens in Clone mode: the source notification is loaded by id, and SetData then
        /// drops the id.
        /// </summary>
        public static PlayerNotificationViewModel ResendNotification(IMessenger messenger, SessionContext context, PlayerNotificationService service, BLBaseGUID playerNotificationId)
        {
            return new PlayerNotificationViewModel(messenger, context, OperationType.Clone, service, playerNotificationId);
        }

        private PlayerNotificationViewModel(IMessenger messenger, SessionContext context, OperationType operationType, PlayerNotificationService service, BLBaseGUID playerNotificationId)
        {
            this.messenger = messenger;
            this.context = context;
            this.service = service;
            OperationType = operationType;
            
            this.playerNotificationId = playerNotificationId;

            IsView = operationType == OperationType.View;
            // Resend is offered only when the service allows it and the dialog is in read-only
            // View mode.
            ResendEnabled = service.ResendEnabled && IsView;

            FilterTypes = new ObservableCollection<ItemViewModel<PlayerNotificationFilterType>>
            {
                new ItemViewModel<PlayerNotificationFilterType>(PlayerNotificationFilterType.PlayersByRule, "Players by rule", true, true),
                new ItemViewModel<PlayerNotificationFilterType>(PlayerNotificationFilterType.SpecificPlayers, "Specific players", true, true),
            };

            // The SMS channel is offered only when the session's features include the SMS
            // notification key.
            bool hasSms = context.Features.Contains(FeatureKeys.SMS_NOTIFICATION);
            SendMessageTypeGroupViewModel = new SendMessageTypeGroupViewModel(messenger, hasSms);
            PlayerAccessRulesViewModel = new PlayerNotificationAccessRulesViewModel(service.AccessRuleNavigationService, this.messenger);
            ScheduleViewModel = new ScheduleViewModel();
            
            FindMultiUsersViewModel = new FindSimpleMultiUserViewModel(this.service.FindPlayersService, context);

            // Must run after both audience children exist, because it calls into each of them.
            UpdateCanValidateFilter();

            MessageContentViewModel = new MessageContentViewModel(messenger, service.InternalLinkViewModelFactory, context);

            OpenDocCommand = new DelegateCommand(OpenWebDoc);
            ResendCommand = new DelegateCommand(Resend);
            HistoryCommand = new DelegateCommand(ShowHistory);

            // Each image view model receives the documentation base URL and two sizes, which are
            // passed through as given.
            string docPageUrl = context.WebDocPageUrl.Value;
            MessageIconViewModel = MessageImageViewModel.CreateIcon(docPageUrl,
                new System.Drawing.Size(135, 135),
                new System.Drawing.Size(128, 128)
            );
            BigImageViewModel = MessageImageViewModel.CreateBigImage(docPageUrl,
                new System.Drawing.Size(270, 135),
                new System.Drawing.Size(720, 240)
            );
            
            // Registers for the same message the access-rule child listens to, so both react to
            // channel-type changes.
            this.messenger.Register<PlayerNotificationTypeChangedMessage>(this, OnSelectedMessageTypeChanged);
            // Comes last because it sets IsReadOnly on every child, and all of them exist by this
            // point.
            SetReadOnly(IsView);
        }
        
        public OperationType OperationType { get; set; }
        public ICommand OpenDocCommand { get; }
        public ICommand ResendCommand { get; }
        public ICommand HistoryCommand { get; }

        public bool ResendEnabled { get; set; }
        public bool IsView { get; set; }

        public SendMessageTypeGroupViewModel SendMessageTypeGroupViewModel { get; }
        public FindSimpleMultiUserViewModel FindMultiUsersViewModel { get; }
        public ScheduleViewModel ScheduleViewModel { get; }
        
        public MessageContentViewModel MessageContentViewModel { get; }

        public ObservableCollection<ItemViewModel<PlayerNotificationFilterType>> FilterTypes { get; set; }

        public PlayerNotificationFilterType SelectedFilterType
        {
            get => selectedFilterType;
            // Validation is re-targeted only on a real change. For example, switching to
            // SpecificPlayers turns on validation in FindMultiUsersViewModel and turns off the
            // rule child's errors and warning.
            set
            {
                if (SetPropertyValue(ref selectedFilterType, value))
                {
                    UpdateCanValidateFilter();
                }
            }
        }

        public PlayerNotificationAccessRulesViewModel PlayerAccessRulesViewModel { get; }

        /// <summary>
        /// Exactly one audience child validates at a time, and it is the one Save will read.
        /// </summary>
        private void UpdateCanValidateFilter()
        {
            FindMultiUsersViewModel.SetCanValidate(SelectedFilterType == PlayerNotificationFilterType.SpecificPlayers);
            PlayerAccessRulesViewModel.SetCanValidate(SelectedFilterType == PlayerNotificationFilterType.PlayersByRule);
        }

        /// <summary>
        /// Rules are loaded and handed to the rule child before the notification is fetched, so
        /// SetData can select the stored rule key among them. A null notification ends loading
        /// early and leaves the children at their defaults. A failed load goes straight to clearing
        /// IsLoading.
        /// </summary>
        public async Task Load()
        {
            IsLoading = true;
            var rulesResult = await GetAccessRules();

            PlayerAccessRulesViewModel.SetData(rulesResult.Objects);

            var playerNotificationResult = await GetPlayerNotification(playerNotificationId);
            if (playerNotificationResult.IsLoaded)
            {
                var playerNotification = playerNotificationResult.Value;
                if(playerNotification == null)
                {
                    IsLoading = false;
                    return;
                }

                MessageIconViewModel.Image = playerNotification.Icon.Bytes;
                BigImageViewModel.Image = playerNotification.Picture.Bytes;

                SetData(playerNotification);

                // Link data is fetched after SetData, and SetMessages gives the link details to
                // the content child before the texts.
                var internalLinksData = await GetInternalLinkData(playerNotification.Messages);
                SetMessages(playerNotification.Messages, internalLinksData);
            }

            IsLoading = false;
        }
        
        /// <summary>
        /// Both audience parts are applied in order. A rule sets PlayersByRule, then any player
        /// list switches to SpecificPlayers, so when both are present the specific players end up
        /// selected.
        /// </summary>
        private void SetData(PlayerNotification playerNotification)
        {
            if (OperationType == OperationType.Clone)
            {
                playerNotificationId = null;
            }

            var filter = playerNotification.Filter;
            
            if (filter.RuleGuid != null)
            {
                SelectedFilterType = PlayerNotificationFilterType.PlayersByRule;
                PlayerAccessRulesViewModel.SelectedKey = filter.RuleGuid;
            }

            if (filter.Players != null)
            {
                SetSpecificPlayers(filter.Players);
            }

            SendMessageTypeGroupViewModel.SetNotificationTypes(playerNotification.Types);
            ScheduleViewModel.SetSettings(playerNotification.Schedule);
        }

        private void SetMessages(IReadOnlyList<PlayerNotificationText> messageList, InternalLinksData internalLinksData)
        {
            // Without link data, SetData is not called and the content child keeps its existing
            // link data.
            if (internalLinksData != null)
            {
                MessageContentViewModel.SetData(internalLinksData);
            }

            MessageContentViewModel.SetMessageContent(messageList);
        }

        /// <summary>
        /// Null is ignored. Otherwise each user becomes a FoundUserRow selection and the filter
        /// switches to SpecificPlayers, which through the setter turns on player validation.
        /// </summary>
        private void SetSpecificPlayers(IReadOnlyList<BLUser> players)
        {
            if (players == null)
            {
                return;
            }

            FindMultiUsersViewModel.SelectUsers(players.Select(user => new FoundUserRow(user)).ToList());
            SelectedFilterType = PlayerNotificationFilterType.SpecificPlayers;
        }
        
        /// <summary>
        /// Only the active audience is read: for PlayersByRule, the selected rule key and item
        /// value; otherwise, the selected users. The other child's state is dropped. The id is null
        /// for create and clone, so both produce a new notification. The repository's boolean
        /// result is passed to OnSave.
        /// </summary>
        protected override async Task Save()
        {
            var playerFilter = SelectedFilterType == PlayerNotificationFilterType.PlayersByRule
                ? new PlayerNotificationFilter(PlayerAccessRulesViewModel.SelectedKey, PlayerAccessRulesViewModel.SelectedItem.Value)
                : new PlayerNotificationFilter(FindMultiUsersViewModel.SelectedUsers.Select(user => user.User).ToList());

            // Channels, schedule and messages are read from their children as they stand at save
            // time. The icon and picture are wrapped as file-storage items from their current
            // bytes.
            IReadOnlyList<PlayerNotificationType> notificationTypes = SendMessageTypeGroupViewModel.GetNotificationTypes();
            PlayerNotificationSchedule notificationSchedule = ScheduleViewModel.GetScheduleDates();
            IReadOnlyList<PlayerNotificationText> notificationMessages = MessageContentViewModel.GetMessages();

            FileStorageItem notificationIcon = new FileStorageItem(MessageIconViewModel.Image);
            FileStorageItem notificationPicture = new FileStorageItem(BigImageViewModel.Image);

            var playerNotification = new PlayerNotification(playerNotificationId, notificationTypes, playerFilter,
                notificationSchedule, notificationIcon, notificationPicture, notificationMessages);

            OnSave(await SetPlayerNotification(playerNotification));
        }

        private Task<DictionaryServiceResult<BLAccessRuleItem>> GetAccessRules()
        {
            // Limited to player rules in the player-notification access area.
            return service.AccessRuleRepository.LoadRules(context.Constants.UserTypes.Player, new[] { context.Constants.UserAccessAreas.PlayerNotification });
        }

        private Task<CallResult<PlayerNotification>> GetPlayerNotification(BLBaseGUID playerNotificationId)
        {
            return service.PlayerNotificationRepository.GetPlayerNotification(playerNotificationId);
        }

        /// <summary>
        /// Only messages that carry an internal link contribute. With none, an empty list is still
        /// sent to the service.
        /// </summary>
        private Task<InternalLinksData> GetInternalLinkData(IEnumerable<PlayerNotificationText> messages)
        {
            var links = messages.Where(message => message.InternalLink != null).Select(message => message.InternalLink).ToList();
            return service.InternalLinksDataService.GetInternalLinkData(links);
        }

        private Task<bool> SetPlayerNotification(PlayerNotification playerNotification)
        {
            return service.PlayerNotificationRepository.SetPlayerNotification(playerNotification);
        }

        private void OpenWebDoc()
        {
            WebDocPages.DOCS_URL_PLAYER_NOTIFICATION.Open(context.WebDocPageUrl);
        }

        /// <summary>
        /// The new window is built in Clone mode from this notification's id before this dialog
        /// closes, and is then shown non-modally.
        /// </summary>
        private void Resend()
        {
            PlayerNotificationViewModel resendViewModel = ResendNotification(messenger, context, service, playerNotificationId);
            PlayerNotificationWindow resendWindow = new PlayerNotificationWindow(resendViewModel);
            
            Close();
            resendWindow.Show();
        }

        /// <summary>
        /// Opens a separate non-modal history window for the current id; this dialog stays open.
        /// </summary>
        private void ShowHistory()
        {
            var viewModel = new NotificationHistoryViewModel(playerNotificationId, service.PlayerNotificationRepository, context);
            var view = new NotificationHistoryWindow(viewModel);
            view.Show();
        }

        /// <summary>
        /// Pushes the flag to this view model and to every child, including both images, so no part
        /// stays editable in View mode.
        /// </summary>
        private void SetReadOnly(bool isReadOnly)
        {
            IsReadOnly = isReadOnly;

            SendMessageTypeGroupViewModel.IsReadOnly = isReadOnly;
            FindMultiUsersViewModel.IsReadOnly = isReadOnly;
            PlayerAccessRulesViewModel.IsReadOnly = isReadOnly;
            ScheduleViewModel.SetReadOnly(isReadOnly);
            MessageContentViewModel.SetReadonly(isReadOnly);
            MessageIconViewModel.IsReadOnly = isReadOnly;
            BigImageViewModel.IsReadOnly = isReadOnly;
        }
    }
}
