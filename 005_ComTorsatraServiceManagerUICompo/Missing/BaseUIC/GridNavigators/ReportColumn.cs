using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.BaseUI;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// A column of a report: one public property of the row type.
    /// </summary>
    public class ReportColumn
    {
        private ReportColumn(PropertyInfo property, bool visible)
        {
            FieldName = property.Name;
            Caption = property.GetCustomAttribute<DisplayTextAttribute>()?.ToString() ?? property.Name;
            Visible = visible;
        }

        public string FieldName { get; }

        public string Caption { get; }

        public bool Visible { get; }

        /// <summary>
        /// Every readable public instance property of the type but those marked Browsable(false),
        /// captioned by its DisplayText when it has one; the named ones are hidden.
        /// </summary>
        public static IReadOnlyList<ReportColumn> FromType(Type rowType, IEnumerable<string> hiddenColumns = null)
        {
            var hidden = new HashSet<string>(hiddenColumns ?? Enumerable.Empty<string>());
            return rowType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0 && property.GetCustomAttribute<BrowsableAttribute>()?.Browsable != false)
                .Select(property => new ReportColumn(property, !hidden.Contains(property.Name)))
                .ToList();
        }
    }
}
