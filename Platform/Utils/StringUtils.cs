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
        /// The parts of the text between separators, trimmed; blank parts are left out.
        /// </summary>
        public static IReadOnlyList<string> SplitAndTrim(string text, char separator)
        {
            return (text ?? string.Empty).Split(separator).Select(part => part.Trim()).Where(part => part.Length > 0).ToList();
        }

        public static string GetCommaSeparatedString(IEnumerable<string> items)
        {
            return string.Join(", ", items);
        }

        /// <summary>
        /// The format (with {0} for a number) filled with the first number from 1 whose text no
        /// item has yet.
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

        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
