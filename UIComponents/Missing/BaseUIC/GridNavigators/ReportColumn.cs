using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BaseUI.Property;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// A column of a report: one public property of the row type, shown as the properties
    /// descriptor of the row type says (its text, colour or template) when it has one.
    /// </summary>
    public class ReportColumn
    {
        private static readonly ConcurrentDictionary<Type, IObjectPropertiesDescriptor> Descriptors = new ConcurrentDictionary<Type, IObjectPropertiesDescriptor>();

        private readonly PropertyInfo property;
        private readonly IObjectPropertyDescriptor descriptor;

        private ReportColumn(PropertyInfo property, bool visible, IObjectPropertyDescriptor descriptor)
        {
            this.property = property;
            this.descriptor = descriptor;
            FieldName = property.Name;
            Caption = property.GetCustomAttribute<DisplayTextAttribute>()?.ToString() ?? property.Name;
            Visible = visible;
        }

        /// <summary>
        /// The names of a row type's shown columns in their order for the server's session, or null
        /// when every property shows; set by the start.
        /// </summary>
        public static Func<Type, IServer, IReadOnlyList<string>> ShownColumns { get; set; }

        public string FieldName { get; }

        public string Caption { get; }

        public bool Visible { get; }

        /// <summary>
        /// The resource file holding the cell's template (ValueTemplateKey); null for a text cell.
        /// </summary>
        public string ResourceName => descriptor?.ResourceName;

        public string ValueTemplateKey => descriptor?.ValueTemplateKey;

        /// <summary>
        /// The assembly whose resources hold ResourceName: the descriptor's.
        /// </summary>
        public System.Reflection.Assembly ResourceAssembly => descriptor?.GetType().Assembly;

        public bool IsDescribed => descriptor != null;

        /// <summary>
        /// The cell's text goes on several lines.
        /// </summary>
        public bool IsMemo => descriptor?.IsMemo == true;

        /// <summary>
        /// The tooltip is marked up as MarkupText reads.
        /// </summary>
        public bool IsValueDescriptionHtml => descriptor?.IsValueDescriptionHtml == true;

        /// <summary>
        /// The icon stands right of the text, not left.
        /// </summary>
        public bool IsRightIcon => descriptor?.IsRightIcon == true;

        public object GetValue(object row)
        {
            var value = property.GetValue(row);

            return descriptor == null ? value : descriptor.FormatValue(value, row);
        }

        /// <summary>
        /// The colour of the cell's text; null keeps the grid's.
        /// </summary>
        public Color? GetColor(object row)
        {
            return descriptor?.GetColor(property.GetValue(row), row);
        }

        /// <summary>
        /// The cell's text: its markup read when the descriptor says it is marked up, else the
        /// whole text in the cell's colour.
        /// </summary>
        public IReadOnlyList<MarkupRun> GetRuns(object row)
        {
            var text = GetValue(row)?.ToString();

            return descriptor?.IsHtml == true ? MarkupText.Parse(text) : new[] { new MarkupRun(text, GetColor(row), false) };
        }

        /// <summary>
        /// The cell's tooltip; null when it has none.
        /// </summary>
        public string GetDescription(object row)
        {
            return descriptor?.FormatDescription(property.GetValue(row), row);
        }

        /// <summary>
        /// The icon beside the cell's text; null when it has none.
        /// </summary>
        public Image GetIcon(object row)
        {
            return descriptor?.GetIcon(property.GetValue(row));
        }

        /// <summary>
        /// Every readable public instance property of the type but those marked Browsable(false),
        /// captioned by its DisplayText when it has one; the named ones are hidden, and so are those
        /// ShownColumns leaves out for the server, which orders the shown ones first.
        /// </summary>
        public static IReadOnlyList<ReportColumn> FromType(Type rowType, IEnumerable<string> hiddenColumns = null, IServer server = null)
        {
            var hidden = new HashSet<string>(hiddenColumns ?? Enumerable.Empty<string>());
            var shown = ShownColumns?.Invoke(rowType, server)?.ToList();
            var descriptor = Descriptors.GetOrAdd(rowType, FindDescriptor);
            return rowType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0 && property.GetCustomAttribute<BrowsableAttribute>()?.Browsable != false)
                .OrderBy(property => shown == null || shown.Contains(property.Name) ? shown?.IndexOf(property.Name) : int.MaxValue)
                .Select(property => new ReportColumn(property, !hidden.Contains(property.Name) && shown?.Contains(property.Name) != false, descriptor?.GetObjectPropertyDescriptor(property.Name)))
                .ToList();
        }

        /// <summary>
        /// A new properties descriptor of the row type, from the assemblies of the type and its
        /// bases: the one whose type argument is the row type, else the one of its nearest base.
        /// </summary>
        private static IObjectPropertiesDescriptor FindDescriptor(Type rowType)
        {
            for (var type = rowType; type != null && type != typeof(object); type = type.BaseType)
            {
                var described = type;
                var descriptorType = GetTypes(type.Assembly).FirstOrDefault(candidate => Describes(candidate, described));

                if (descriptorType != null)
                {
                    return (IObjectPropertiesDescriptor)Activator.CreateInstance(descriptorType);
                }
            }

            return null;
        }

        /// <summary>
        /// Whether the candidate is a properties descriptor that can be made and whose generic base
        /// has the type as its type argument; a type whose base does not load here is not one.
        /// </summary>
        private static bool Describes(Type candidate, Type type)
        {
            try
            {
                if (candidate.IsAbstract || !typeof(IObjectPropertiesDescriptor).IsAssignableFrom(candidate) || candidate.GetConstructor(Type.EmptyTypes) == null)
                {
                    return false;
                }

                for (var baseType = candidate; baseType != null; baseType = baseType.BaseType)
                {
                    if (baseType.IsGenericType && baseType.GetGenericArguments().Length == 1)
                    {
                        return baseType.GetGenericArguments()[0] == type;
                    }
                }

                return false;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// The types of the assembly that load (one whose base is missing here does not).
        /// </summary>
        private static IEnumerable<Type> GetTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }
    }
}
