namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A file of the server's storage: a stored one by its ids, a new one by its bytes.
    /// </summary>
    public class TFileStorageItem
    {
        public TGuid guid;

        public string clientFileId;

        public string fileName;

        public byte[] bytes;
    }
}
