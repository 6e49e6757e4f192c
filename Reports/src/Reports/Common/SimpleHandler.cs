/*
 * Parameterless callback type that returns nothing.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common
{
    public delegate void SimpleHandler();
}
