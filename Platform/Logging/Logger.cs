using System;
using System.Collections.Generic;
using System.IO;

namespace Com.Torsatra.ServiceManager.Logging
{
    /// <summary>
    /// Named logs, each a file "Logs\&lt;name&gt;.log" beside the program.
    /// </summary>
    public class Logger
    {
        private readonly Dictionary<string, Log> logs = new Dictionary<string, Log>();

        private Logger()
        {
        }

        public static Logger Instance { get; } = new Logger();

        public Log GetLog(string name)
        {
            lock (logs)
            {
                if (!logs.TryGetValue(name, out var log))
                {
                    log = new Log(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", name + ".log"));
                    logs.Add(name, log);
                }

                return log;
            }
        }
    }

    public class Log
    {
        private readonly object mutex = new object();

        private readonly string path;

        internal Log(string path)
        {
            this.path = path;
        }

        public void info(string message)
        {
            Write("INFO", message, null);
        }

        public void warning(string message)
        {
            Write("WARNING", message, null);
        }

        public void error(string message, Exception e)
        {
            Write("ERROR", message, e);
        }

        /// <summary>
        /// Type, message and stack of the exception and of each inner one.
        /// </summary>
        public static string GetDetails(Exception e)
        {
            var text = string.Empty;

            for (var error = e; error != null; error = error.InnerException)
            {
                text += error.GetType() + ": " + error.Message + Environment.NewLine + error.StackTrace + Environment.NewLine;
            }

            return text;
        }

        private void Write(string level, string message, Exception e)
        {
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message + Environment.NewLine + GetDetails(e);

            lock (mutex)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, line);
            }
        }
    }
}
