using System;
using System.Globalization;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament
{
    /// <summary>
<<<<<<< HEAD
    /// Shows dates without a format of their own as the tournament texts do, like "05 Jan 2030 18:30".
    /// </summary>
    public class TournamentDateFormatProvider : IFormatProvider, ICustomFormatter
    {
=======
    /// Formats dates given without a format as tournaments show them (12 Jan 2026 18:00), the rest
    /// as the current culture does.
    /// </summary>
    public class TournamentDateFormatProvider : IFormatProvider, ICustomFormatter
    {
        public const string DateFormat = "dd MMM yyyy HH:mm";

>>>>>>> tourn
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : CultureInfo.CurrentCulture.GetFormat(formatType);
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
<<<<<<< HEAD
            return arg is DateTime date ? date.ToString(format ?? "dd MMM yyyy HH:mm", CultureInfo.CurrentCulture) : Convert.ToString(arg, CultureInfo.CurrentCulture);
=======
            if (arg is DateTime date)
            {
                return date.ToString(string.IsNullOrEmpty(format) ? DateFormat : format, CultureInfo.InvariantCulture);
            }

            return arg is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : arg?.ToString() ?? string.Empty;
>>>>>>> tourn
        }
    }
}
