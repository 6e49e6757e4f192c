/*
 * A WPF value converter that shows a DateTime in one fixed invariant-culture pattern and parses
 * text in that same pattern back. The culture argument is never used.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Converters
{
    /// <summary>
    /// A date shown as text (12 Jan 2026 18:00); anything else as it is.
    /// </summary>
    public class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("dd MMM yyyy HH:mm", CultureInfo.InvariantCulture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ParseExact throws FormatException for text that does not match the pattern exactly.
            return value is string text ? DateTime.ParseExact(text, "dd MMM yyyy HH:mm", CultureInfo.InvariantCulture) : value;
        }
    }
}
