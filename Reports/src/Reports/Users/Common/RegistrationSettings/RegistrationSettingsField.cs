/*
 * Copies one registration field out of a TRegistrationField transport object into local BizLogic
 * types, lets callers change its registration and profile status, and turns it back into a
 * transport object. The constructor converts every incoming value through the TLConverter helpers;
 * the name, the changeable flag and the four allowed-status lists are fixed after that. The lists
 * are handed out only as read-only wrappers, and CreateTransport sends back just the name, both
 * statuses and the changeable flag, never the lists.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings
{
    internal class RegistrationSettingsField : ITransportable<TRegistrationField>
    {
        private readonly string name;
        private readonly List<BLBaseGUID> profileStatusesRange;
        private readonly List<BLBaseGUID> registrationStatusesRange;
        private readonly List<BLBaseGUID> profileStatusesRangeForEmailConfirmation;
        private readonly List<BLBaseGUID> registrationStatusesRangeForEmailConfirmation;
        
        /// <summary>
        /// Not readonly, unlike the other fields, because RegistrationStatus and ProfileStatus have
        /// setters; these two are the only state that can change after construction.
        /// </summary>
        private BLBaseGUID registrationStatus;
        private BLBaseGUID profileStatus;
        private readonly bool isChangeable;
        
        public RegistrationSettingsField(TRegistrationField registrationField)
        {
            name                        = TLConverter.PrepareString(registrationField.name);
            registrationStatus          = TLConverterBase.GetBaseGUID(registrationField.registrationStatus);
            profileStatus               = TLConverterBase.GetBaseGUID(registrationField.profileStatus);
            isChangeable                = registrationField.changeable;
            profileStatusesRange        = TLConverterBase.GetGUIDsList(registrationField.profileStatusesRange);
            registrationStatusesRange   = TLConverterBase.GetGUIDsList(registrationField.registrationStatusesRange);
            profileStatusesRangeForEmailConfirmation = TLConverterBase.GetGUIDsList(registrationField.profileStatusesRangeForEmailConfirmation);
            registrationStatusesRangeForEmailConfirmation = TLConverterBase.GetGUIDsList(registrationField.registrationStatusesRangeForEmailConfirmation);
        }

        public string Name
        {
            get { return name; }
        }

        public BLBaseGUID RegistrationStatus
        {
            get { return registrationStatus; }
            set { registrationStatus = value; }
        }

        public BLBaseGUID ProfileStatus
        {
            get { return profileStatus; }
            set { profileStatus = value; }
        }

        public bool IsChangeable
        {
            get { return isChangeable; }
        }

        public ICollection<BLBaseGUID> ProfileStatusesRange
        {
            // AsReadOnly wraps the same list without copying, so callers cannot add or remove
            // entries (Add throws NotSupportedException), but the wrapper still reflects the
            // backing list.
            get { return profileStatusesRange.AsReadOnly(); }
        }

        public ICollection<BLBaseGUID> RegistrationStatusesRange
        {
            get { return registrationStatusesRange.AsReadOnly(); }
        }

        public ICollection<BLBaseGUID> ProfileStatusesRangeForEmailConfirmation
        {
            get 
            {
                // A null list is returned as null rather than as an empty collection, so callers
                // must tell an absent list from an empty one themselves.
                if (profileStatusesRangeForEmailConfirmation == null)
                    return null;

                return profileStatusesRangeForEmailConfirmation.AsReadOnly();
            }
        }

        public ICollection<BLBaseGUID> RegistrationStatusesRangeForEmailConfirmation
        {
            get 
            {
                if (registrationStatusesRangeForEmailConfirmation == null)
                    return null;

                return registrationStatusesRangeForEmailConfirmation.AsReadOnly();
            }
        }

        public TRegistrationField CreateTransport()
        {
            // The name goes back as stored and the statuses pass through PrepareGuid; the range
            // lists are not part of the returned object.
            return new TRegistrationField
                       {
                           name = name,
                           registrationStatus = TLConverter.PrepareGuid(registrationStatus),
                           profileStatus = TLConverter.PrepareGuid(profileStatus),
                           changeable = isChangeable
                       };
        }
    }
}
