/*
 * Exposes a readable and writable selection flag on an object.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User
{
    internal interface ISelectedObject
    {
        bool Selected { get; set; }
    }
}
