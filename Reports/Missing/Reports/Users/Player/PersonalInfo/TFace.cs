namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A face (brand) of the server: its site, domain and default wallet.
    /// </summary>
    public class TFace
    {
        public TGuid defaultFaceWallet;

        public string name;

        public string siteName;

        public string domain;
    }
}
