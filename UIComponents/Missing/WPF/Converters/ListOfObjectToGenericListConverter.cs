using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Converters
{
    /// <summary>
    /// A typed list of the view model shown as a list of objects (as multi-value editors hold it),
    /// and back.
    /// </summary>
    public class ListOfObjectToGenericListConverter<T> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IEnumerable)?.Cast<object>().ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IEnumerable)?.Cast<T>().ToList() ?? new List<T>();
        }
    }
}
