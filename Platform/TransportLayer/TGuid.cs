namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Object id as it travels between client and server.
    /// </summary>
    public class TGuid
    {
        public string id;
    }
}
