using System.Drawing;

namespace Com.Torsatra.ServiceManager.BaseUI.Property
{
    /// <summary>
    /// Describes how the properties of an object type are shown.
    /// </summary>
    public interface IObjectPropertiesDescriptor
    {
        /// <summary>
        /// How the named property is shown, or null when it is shown as it is.
        /// </summary>
        IObjectPropertyDescriptor GetObjectPropertyDescriptor(string propertyName);
    }

    /// <summary>
    /// How a property of an object is shown: its text (marked up when IsHtml, on several lines
    /// when IsMemo), its colour, its tooltip (marked up when IsValueDescriptionHtml), its icon
    /// (right of the text when IsRightIcon), or a template of a resource.
    /// </summary>
    public interface IObjectPropertyDescriptor
    {
        string ResourceName { get; }

        string ValueTemplateKey { get; }

        bool IsHtml { get; }

        bool IsMemo { get; }

        bool IsValueDescriptionHtml { get; }

        bool IsRightIcon { get; }

        object FormatValue(object value, object owner);

        Color? GetColor(object value, object owner);

        string FormatDescription(object value, object owner);

        Image GetIcon(object value);
    }
}
