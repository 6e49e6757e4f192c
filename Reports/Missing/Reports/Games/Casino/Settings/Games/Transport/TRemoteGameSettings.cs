/*
 * Transport shapes of remote games: the read settings carry name, type, wallet, remote system,
 * external id, image and enabled flag. TSetExternalRemoteGame adds name, remote system and
 * external id to the set form.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TRemoteGameSettings : TBaseObject
    {
        public string name;

        public TGuid remoteGameType;

        public TGuid walletType;

        public TGuid remoteSystemId;

        public string externalGameId;

        public TFileStorageItem image;

        public bool enabled;
    }

    public class TSetRemoteGame : TBaseObject
    {
        public byte[] image;

        public bool active;
    }

    public class TSetExternalRemoteGame : TSetRemoteGame
    {
        public string name;

        public TGuid remoteSystemId;

        public string externalGameId;
    }
}
