namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A server id the client refers to by name, such as group "UserTypes", name "Player".
    /// </summary>
    public class TSessionConstant
    {
        public string group;

        public string name;

        public TGuid id;
    }
}
