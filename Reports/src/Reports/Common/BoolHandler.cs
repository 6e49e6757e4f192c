/*
 * Callback type taking a single flag, named enabled, and returning nothing.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common
{
    public delegate void BoolHandler(bool enabled);
}
