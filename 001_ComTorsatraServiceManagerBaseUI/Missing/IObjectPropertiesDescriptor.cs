namespace Com.Torsatra.ServiceManager.BaseUI.Property
{
    /// <summary>
    /// Describes how the properties of an object type are shown.
    /// </summary>
    public interface IObjectPropertiesDescriptor
    {
    }
}
