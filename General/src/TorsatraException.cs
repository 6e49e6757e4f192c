/*
 * Defines a base exception whose text gives the runtime type name, then the message if non-empty,
 * then the stack trace if present.
 */
using System;

namespace Com.Torsatra.ServiceManager.General
{
    public class TorsatraException : Exception
    {
        public TorsatraException(String msg) : base(msg)
        {
        }

        public TorsatraException(String msg ,Exception e) : base(msg, e)
        {
        }

        public override String ToString()
        {
            String text = GetType().ToString();

            if ((Message != null) && (string.IsNullOrEmpty(Message) == false))
            {
                text = text + ": " + Message;
            }

            // StackTrace stays null until the exception is thrown, so unthrown instances print no
            // trace.
            if (StackTrace != null)
            {
                text = text +  Environment.NewLine + StackTrace;
            }

            return text;
        }
    }
}
