/*
 * Tracks which channels a player notification is sent through: in-app message types, push
 * platforms and SMS. Each channel has a checkbox, and the in-app and push channels also have a
 * multi-selection from a fixed list. Any change to a checkbox or selection recomputes the combined
 * type list with GetNotificationTypes. It then broadcasts that list through the injected messenger
 * as a PlayerNotificationTypeChangedMessage. SetNotificationTypes loads a saved combined list back
 * into the separate selections and checkboxes.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Items;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    class SendMessageTypeGroupViewModel : BaseValidateViewModel
    {
        /// <summary>
        /// Receives a PlayerNotificationTypeChangedMessage after each change. It must be assigned
        /// before any property below is set, because the setters send through it.
        /// </summary>
        private readonly IMessenger messenger;

        private IReadOnlyList<PlayerNotificationType> selectedOnlineTypes;
        private IReadOnlyList<PlayerNotificationType> selectedPushTypes;
        private bool inAppMessageChecked;
        private bool pushMessageChecked;
        private bool smsMessageChecked;

        public SendMessageTypeGroupViewModel(IMessenger messenger, bool smsMessageVisible)
        {
            this.messenger = messenger;
            this.SmsMessageVisible = smsMessageVisible;


            // Fixed choices for the in-app channel. SetNotificationTypes uses these keys to sort
            // saved types into the online selection.
            this.OnlineTypeList = new ObservableCollection<ItemViewModel<PlayerNotificationType>>()
            {
                new ItemViewModel<PlayerNotificationType>(
                    PlayerNotificationType.MainLobby, "in lobby", canEdit: true, canSelect: true),
                new ItemViewModel<PlayerNotificationType>(
                    PlayerNotificationType.Tables, "on tables", canEdit: true, canSelect: true),

            };

            this.PushTypeList = new ObservableCollection<ItemViewModel<PlayerNotificationType>>()
            {
                new ItemViewModel<PlayerNotificationType>(
                    PlayerNotificationType.PushAndroid, "on Android", canEdit: true, canSelect: true),
                new ItemViewModel<PlayerNotificationType>(
                    PlayerNotificationType.PushIos, "on iOS", canEdit: true, canSelect: true),
                new ItemViewModel<PlayerNotificationType>(
                    PlayerNotificationType.PushWeb, "on Web app", canEdit: true, canSelect: true),
            };

            // Starts with empty lists rather than null. Each of these assignments already sends a
            // change message carrying an empty type list.
            this.SelectedOnlineTypes = new List<PlayerNotificationType>();
            this.SelectedPushTypes = new List<PlayerNotificationType>();
        }

        public ObservableCollection<ItemViewModel<PlayerNotificationType>> OnlineTypeList { get; set; }

        public ObservableCollection<ItemViewModel<PlayerNotificationType>> PushTypeList { get; set; }

        public bool InAppMessageChecked
        {
            get => this.inAppMessageChecked;
            set
            {
                if(this.SetPropertyValue(ref this.inAppMessageChecked, value))
                {
                    // The at-least-one rule for SelectedOnlineTypes applies only while this box is
                    // checked, so toggling it must rerun that validation.
                    this.Validate(nameof(this.SelectedOnlineTypes));
                    this.OnSelectedNotificationTypesChanged();
                }
            }
        }

        public IReadOnlyList<PlayerNotificationType> SelectedOnlineTypes
        {
            get => this.selectedOnlineTypes;
            set
            {
                if (this.SetPropertyValue(ref this.selectedOnlineTypes, value))
                {
                    this.OnSelectedNotificationTypesChanged();
                }
            }
        }

        public bool PushMessageChecked
        {
            get => this.pushMessageChecked;
            set
            {
                if(this.SetPropertyValue(ref this.pushMessageChecked, value))
                {
                    // Same reason as for the in-app box: the push selection rule depends on this
                    // flag.
                    this.Validate(nameof(this.SelectedPushTypes));
                    this.OnSelectedNotificationTypesChanged();
                }
            }
        }
        public IReadOnlyList<PlayerNotificationType> SelectedPushTypes
        {
            get => this.selectedPushTypes;
            set
            {
                if (this.SetPropertyValue(ref this.selectedPushTypes, value))
                {
                    this.OnSelectedNotificationTypesChanged();
                }
            }
        }

        public bool SmsMessageChecked
        {
            get => this.smsMessageChecked;
            set
            {
                if(this.SetPropertyValue(ref this.smsMessageChecked, value))
                {
                    this.OnSelectedNotificationTypesChanged();
                }
            }
        }

        /// <summary>
        /// Set only from the constructor argument. GetNotificationTypes adds SMS whenever
        /// SmsMessageChecked is true, whether or not it is visible.
        /// </summary>
        public bool SmsMessageVisible { get; set; }

        private void OnSelectedNotificationTypesChanged()
        {
            this.messenger.Send(new PlayerNotificationTypeChangedMessage(this.GetNotificationTypes()));
        }

        /// <summary>
        /// Concatenates the selections of checked channels in a fixed order: online, then push,
        /// then SMS. For example, in-app checked with MainLobby, push unchecked with PushIos
        /// selected, and SMS checked gives MainLobby, SmsMessage. Unchecked channels keep their
        /// selection but contribute nothing.
        /// </summary>
        public IReadOnlyList<PlayerNotificationType> GetNotificationTypes()
        {
            var notificationTypes = new List<PlayerNotificationType>();
            if (this.InAppMessageChecked && this.SelectedOnlineTypes != null)
            {
                notificationTypes.AddRange(this.SelectedOnlineTypes);
            }
            if(this.PushMessageChecked && this.SelectedPushTypes != null)
            {
                notificationTypes.AddRange(this.SelectedPushTypes);
            }
            if(this.SmsMessageChecked)
            {
                notificationTypes.Add(PlayerNotificationType.SmsMessage);
            }
            return notificationTypes;
        }


        /// <summary>
        /// Splits one saved list by membership in the option lists; for example, Tables, PushWeb,
        /// SmsMessage gives online Tables, push PushWeb and SMS checked. Selections are assigned
        /// before their checkboxes, so validation triggered by a checkbox sees the new selection.
        /// Each assignment that changes a value sends a message.
        /// </summary>
        public void SetNotificationTypes(IReadOnlyList<PlayerNotificationType> types)
        {
            this.SelectedOnlineTypes = types
                .Where(type => this.OnlineTypeList.Any(item => item.Key.Equals(type)))
                .ToList();
            this.InAppMessageChecked = this.SelectedOnlineTypes.Any();
            this.SelectedPushTypes = types
                .Where(type => this.PushTypeList.Any(item => item.Key.Equals(type)))
                .ToList();
            this.PushMessageChecked = this.SelectedPushTypes.Any();
            this.SmsMessageChecked = types.Contains(PlayerNotificationType.SmsMessage);
        }

        /// <summary>
        /// Reports an error only when a channel is checked with no types selected; an unchecked
        /// channel with an empty selection passes.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if(propertyName == nameof(this.SelectedOnlineTypes))
            {
                if(this.InAppMessageChecked)
                {
                    if(this.SelectedOnlineTypes == null || this.SelectedOnlineTypes.Count == 0)
                    {
                        yield return new ValidationError("At least one type must be specified.");
                    }
                }
            }
            if (propertyName == nameof(this.SelectedPushTypes))
            {
                if(this.PushMessageChecked)
                {
                    if (this.SelectedPushTypes == null || this.SelectedPushTypes.Count == 0)
                    {
                        yield return new ValidationError("At least one type must be specified.");
                    }
                }
            }
        }
    }
}
