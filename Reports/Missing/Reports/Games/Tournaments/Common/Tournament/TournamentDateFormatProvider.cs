using System;
using System.Globalization;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament
{
    /// <summary>
    /// Formats dates given without a format as tournaments show them (12 Jan 2026 18:00), the rest
    /// as the current culture does.
    /// </summary>
    public class TournamentDateFormatProvider : IFormatProvider, ICustomFormatter
    {
        public const string DateFormat = "dd MMM yyyy HH:mm";

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : CultureInfo.CurrentCulture.GetFormat(formatType);
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is DateTime date)
            {
                return date.ToString(string.IsNullOrEmpty(format) ? DateFormat : format, CultureInfo.InvariantCulture);
            }

            return arg is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : arg?.ToString() ?? string.Empty;
        }
    }
}
