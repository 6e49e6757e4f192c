using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// Turns every line end ("\n", "\r" or "\r\n") into "\r\n", as the WinForms editors show it.
        /// </summary>
        public static string ReplaceEndsOfLines(string text)
        {
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }

        /// <summary>
        /// The format filled with the first number from 1 that no item's text already has, e.g.
        /// "New group 2" for "New group {0}" beside "New group 1".
        /// </summary>
        public static string GenerateName<T>(IEnumerable<T> items, string format)
        {
            var names = new HashSet<string>(items.Select(item => item?.ToString()));
            var number = 1;

            while (names.Contains(string.Format(format, number)))
            {
                number++;
            }

            return string.Format(format, number);
        }
    }
}
