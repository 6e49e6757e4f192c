/*
 * Settings entity for a remote game: its image, game type, remote system, name, currency and
 * enabled flag. The short constructor requires an id. The long one chains to it and fills the
 * remaining fields without checks.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    public class RemoteGameSettings : Entity {
        public RemoteGameSettings(BLBaseGUID id, byte[] image, bool enable) {
            // When id is null, ArgumentNullException is thrown without a parameter name.
            Id = id ?? throw new ArgumentNullException();
            Image = image;
            Enable = enable;
        }

        public RemoteGameSettings(
            BLBaseGUID id,
            byte[] image,
            RemoteGameType remoteGameType,
            BLBaseGUID remoteSystemId,
            string gameName,
            string currencyCode,
            bool enable
        ) : this(id, image, enable) {
            RemoteGameType = remoteGameType;
            RemoteSystemId = remoteSystemId;
            GameName = gameName;
            CurrencyCode = currencyCode;
        }

        /// <summary>
        /// For derived types, which set values through the protected setters. It leaves Id unset.
        /// </summary>
        protected RemoteGameSettings() { }

        public byte[] Image { get; protected set; }
        public RemoteGameType RemoteGameType { get; set; }
        public BLBaseGUID RemoteSystemId { get; protected set; }
        public string GameName { get; protected set; }
        /// <summary>
        /// This is get-only, so only the long constructor can set it. Derived classes cannot assign
        /// it.
        /// </summary>
        public string CurrencyCode { get; }
        public bool Enable { get; protected set; }
    }
}
