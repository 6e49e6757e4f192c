/*
 * Shows and edits one field's statuses on the registration and profile forms. Status ids from the
 * server are mapped to FieldStatus and back by looking up the property of
 * BLRegistrationFieldStatus with the same name. The lists of choices come from the field's allowed
 * ranges, captioned from the field bean. EmailFieldViewModel swaps in the e-mail confirmation
 * ranges. PhoneFieldViewModel sends a message through the messenger on each status change.
 * ProfileFieldViewModelFactory picks the view model class by field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    /// <summary>
    /// The status of a field on a form, named as the server's status constants.
    /// </summary>
    internal enum FieldStatus
    {
        /// <summary>
        /// Each name must match a property of BLRegistrationFieldStatus, because ToId finds the id
        /// by reflection on status.ToString(). Renaming one here or there breaks the lookup.
        /// </summary>
        Hidden,
        Optional,
        Required,
        NotEditable
    }

    /// <summary>
    /// This message has no payload; receivers must read the phone field's current statuses
    /// themselves.
    /// </summary>
    internal class PhoneFieldStatusChangedMessage
    {
    }

    /// <summary>
    /// A field of the registration and profile forms: its statuses on both, chosen among those
    /// the server allows it and shown by the server's captions; a field that is not changeable keeps them.
    /// </summary>
    internal class ProfileFieldViewModel : BaseViewModel
    {
        private readonly RegistrationSettingsFieldBean fieldBean;
        private readonly RegistrationSettingsField field;
        private readonly BLRegistrationFieldStatus statusIds;
        private FieldStatus registrationStatus;
        private FieldStatus profileStatus;
        private IReadOnlyList<KeyValuePair<FieldStatus, string>> registrationStatuses;
        private IReadOnlyList<KeyValuePair<FieldStatus, string>> profileStatuses;

        public ProfileFieldViewModel(RegistrationSettingsFieldBean fieldBean, BLRegistrationFieldStatus statusIds)
        {
            this.fieldBean = fieldBean;
            field = fieldBean.Field;
            this.statusIds = statusIds;
            registrationStatus = ToStatus(field.RegistrationStatus);
            profileStatus = ToStatus(field.ProfileStatus);
            SetRanges(field.RegistrationStatusesRange, field.ProfileStatusesRange);
        }

        public string Name => field.Name;

        public bool IsChangeable => field.IsChangeable;

        public IReadOnlyList<KeyValuePair<FieldStatus, string>> RegistrationStatuses
        {
            get => registrationStatuses;
            private set => SetPropertyValue(ref registrationStatuses, value);
        }

        public IReadOnlyList<KeyValuePair<FieldStatus, string>> ProfileStatuses
        {
            get => profileStatuses;
            private set => SetPropertyValue(ref profileStatuses, value);
        }

        public FieldStatus RegistrationStatus
        {
            get => registrationStatus;
            set
            {
                // OnStatusChanged runs only when SetPropertyValue reports a change, so setting the
                // same status again sends nothing.
                if (SetPropertyValue(ref registrationStatus, value))
                {
                    OnStatusChanged();
                }
            }
        }

        public FieldStatus ProfileStatus
        {
            get => profileStatus;
            set
            {
                if (SetPropertyValue(ref profileStatus, value))
                {
                    OnStatusChanged();
                }
            }
        }

        public BLBaseGUID RegistrationStatusId => ToId(RegistrationStatus);

        public BLBaseGUID ProfileStatusId => ToId(ProfileStatus);

        protected RegistrationSettingsField Field => field;

        /// <summary>
        /// Each call assigns new lists, so bound choices refresh. The current statuses are left as
        /// they are even if the new range lacks them.
        /// </summary>
        protected void SetRanges(IEnumerable<BLBaseGUID> registrationRange, IEnumerable<BLBaseGUID> profileRange)
        {
            RegistrationStatuses = registrationRange.Select(id => ToItem(id, fieldBean.GetRegistrationStatusCaption(id))).ToList();
            ProfileStatuses = profileRange.Select(id => ToItem(id, fieldBean.GetProfileStatusCaption(id))).ToList();
        }

        protected virtual void OnStatusChanged()
        {
        }

        private KeyValuePair<FieldStatus, string> ToItem(BLBaseGUID id, string caption)
        {
            var status = ToStatus(id);

            // Without a caption the enum name is shown, for example "Required".
            return new KeyValuePair<FieldStatus, string>(status, caption ?? status.ToString());
        }

        private FieldStatus ToStatus(BLBaseGUID id)
        {
            // An id that matches no status, null included, gives the default value, Hidden. Each
            // call reads the reflected property once per enum value.
            return Enum.GetValues(typeof(FieldStatus)).Cast<FieldStatus>().FirstOrDefault(status => Equals(ToId(status), id));
        }

        private BLBaseGUID ToId(FieldStatus status)
        {
            return (BLBaseGUID)typeof(BLRegistrationFieldStatus).GetProperty(status.ToString()).GetValue(statusIds);
        }
    }

    /// <summary>
    /// The e-mail field: while the e-mail is required on registration it takes the statuses the
    /// server allows for e-mail confirmation.
    /// </summary>
    internal class EmailFieldViewModel : ProfileFieldViewModel
    {
        public EmailFieldViewModel(RegistrationSettingsFieldBean fieldBean, BLRegistrationFieldStatus statusIds)
            : base(fieldBean, statusIds)
        {
        }

        public void SetRequiredOnRegistration(bool required)
        {
            // A null or empty confirmation range falls back to the ordinary ranges even when the
            // e-mail is required.
            if (required && Field.RegistrationStatusesRangeForEmailConfirmation?.Count > 0)
            {
                SetRanges(Field.RegistrationStatusesRangeForEmailConfirmation, Field.ProfileStatusesRangeForEmailConfirmation);
            }
            else
            {
                SetRanges(Field.RegistrationStatusesRange, Field.ProfileStatusesRange);
            }
        }
    }

    /// <summary>
    /// The phone field tells when its statuses change, as phone verification depends on them.
    /// </summary>
    internal class PhoneFieldViewModel : ProfileFieldViewModel
    {
        private readonly IMessenger messenger;

        public PhoneFieldViewModel(RegistrationSettingsFieldBean fieldBean, BLRegistrationFieldStatus statusIds, IMessenger messenger)
            : base(fieldBean, statusIds)
        {
            this.messenger = messenger;
        }

        protected override void OnStatusChanged()
        {
            // Every real change of either the registration or the profile status sends the
            // message.
            messenger.Send(new PhoneFieldStatusChangedMessage());
        }
    }

    /// <summary>
    /// Makes the view model of each field from the bean's row of that field: the e-mail and phone
    /// fields get theirs.
    /// </summary>
    internal class ProfileFieldViewModelFactory
    {
        private readonly RegistrationSettingsBean bean;

        public ProfileFieldViewModelFactory(RegistrationSettingsBean bean)
        {
            this.bean = bean;
        }

        public IEnumerable<ProfileFieldViewModel> Create(IDictionary<string, RegistrationSettingsField> fields, IMessenger messenger)
        {
            foreach (var field in fields.Values)
            {
                // Single throws if the field has no row or several. The rows come from the same
                // settings object's field values, which gives exactly one.
                var fieldBean = bean.RegistrationSettingsFields.Single(row => row.Field == field);

                // The e-mail and phone fields are found by exact name; every other field gets the
                // plain view model.
                if (field.Name == bean.RegistrationFieldNames.Email)
                {
                    yield return new EmailFieldViewModel(fieldBean, bean.RegistrationFieldStatus);
                }
                else if (field.Name == bean.RegistrationFieldNames.Phone)
                {
                    yield return new PhoneFieldViewModel(fieldBean, bean.RegistrationFieldStatus, messenger);
                }
                else
                {
                    yield return new ProfileFieldViewModel(fieldBean, bean.RegistrationFieldStatus);
                }
            }
        }
    }
}
