using System;
using System.IO;

namespace ServiceManager.Tests
{
    internal static class TestLog
    {
        /// <summary>
        /// The program's main log, read while other tests may be writing to it.
        /// </summary>
        public static string ReadMain()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "Main.log");

            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
