/*
 * Remote game settings for a game identified in an external system. It adds the external game id
 * to the base fields. The full constructor chains to the short one for validation, then sets the
 * id and the enabled flag.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    public class ExternalRemoteGameSettings : RemoteGameSettings {
        public ExternalRemoteGameSettings(
            BLBaseGUID id,
            string gameName,
            BLBaseGUID remoteSystemId,
            string externalGameId,
            byte[] image,
            bool enable
        ) : this(gameName, remoteSystemId, externalGameId, image) {
            // This runs after the chained validation, so a null id is only detected once the name,
            // external id and remote system checks have passed.
            Id = id ?? throw new ArgumentNullException();
            Enable = enable;
        }

        public ExternalRemoteGameSettings(
            string gameName,
            BLBaseGUID remoteSystemId,
            string externalGameId,
            byte[] image
        ) {
            // A name that is only whitespace is rejected too, and it also raises
            // ArgumentNullException rather than ArgumentException.
            if (string.IsNullOrEmpty(gameName) || string.IsNullOrWhiteSpace(gameName))
                throw new ArgumentNullException(nameof(gameName));
            if (string.IsNullOrEmpty(externalGameId) || string.IsNullOrWhiteSpace(externalGameId))
                throw new ArgumentNullException(nameof(externalGameId));

            GameName = gameName;
            // The short constructor uses the base parameterless constructor, so it leaves Id unset
            // and Enable false.
            RemoteSystemId = remoteSystemId ?? throw new ArgumentNullException(nameof(remoteSystemId));
            ExternalGameId = externalGameId;
            Image = image;
        }

        public string ExternalGameId { get; }
    }
}
