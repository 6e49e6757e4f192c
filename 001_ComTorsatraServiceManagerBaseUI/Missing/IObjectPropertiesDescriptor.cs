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
    /// How a property of an object is shown: its text, its colour, or a template of a resource.
    /// </summary>
    public interface IObjectPropertyDescriptor
    {
        string ResourceName { get; }

        string ValueTemplateKey { get; }

        object FormatValue(object value, object owner);

        Color? GetColor(object value, object owner);
    }
}
