using System;

namespace Com.Torsatra.ServiceManager.General
{
    /// <summary>
    /// Handlers catching TorsatraException also catch this connection failure.
    /// </summary>
    public class ConnectionException : TorsatraException
    {
        public ConnectionException(String msg) : base(msg)
        {
        }

        public ConnectionException(String msg, Exception e) : base(msg, e)
        {
        }
    }
}
