/*
 * Exception type derived from TorsatraException that carries only a message.
 */
using System;

namespace Com.Torsatra.ServiceManager.General
{
    public class LogicException : TorsatraException
    {
        public LogicException(String msg) : base(msg)
        {
        }
    }
}
