namespace Com.Torsatra.ServiceManager.BizLogic.Interfaces
{
    /// <summary>
    /// An object that is sent to the server as the transport object it creates.
    /// </summary>
    public interface ITransportable<out T>
    {
        T CreateTransport();
    }

    public interface ITransportable
    {
        object GetTransport();
    }
}
