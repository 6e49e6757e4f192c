using System;
using System.Globalization;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament
{
    /// <summary>
    /// Shows dates without a format of their own as the tournament texts do, like "05 Jan 2030 18:30".
    /// </summary>
    public class TournamentDateFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : CultureInfo.CurrentCulture.GetFormat(formatType);
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return arg is DateTime date ? date.ToString(format ?? "dd MMM yyyy HH:mm", CultureInfo.CurrentCulture) : Convert.ToString(arg, CultureInfo.CurrentCulture);
        }
    }
}
