namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// A server the client talks to; used as a dictionary key, so its equality must stay stable.
    /// </summary>
    public interface IServer
    {
        string ServerName { get; }

        string Url { get; }
    }
}
