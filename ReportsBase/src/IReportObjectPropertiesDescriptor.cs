/*
 * Extends IObjectPropertiesDescriptor with a Configure step for report objects.
 */
using Com.Torsatra.ServiceManager.BaseUI.Property;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IReportObjectPropertiesDescriptor : IObjectPropertiesDescriptor
    {
        void Configure();
    }
}
