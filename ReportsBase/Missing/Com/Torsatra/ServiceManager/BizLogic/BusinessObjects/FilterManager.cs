using System;
using System.Collections.Generic;
using System.Reflection;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager.BizLogic.BusinessObjects
{
    /// <summary>
    /// Makes the default filter of a report from its filter type.
    /// </summary>
    public class FilterManager
    {
        private FilterManager()
        {
        }

        public static FilterManager Instance { get; } = new FilterManager();

        /// <summary>
        /// Makes the editors of a filter's fields for the panel above the grid; set by the start.
        /// </summary>
        public Func<BLBaseFilter, IReadOnlyList<FilterFieldViewModel>> FieldEditors { get; set; }

        /// <summary>
        /// Through the type's (IServer) constructor, else its parameterless one; null for no type or
        /// one that is no filter class (such as IGUIDArray).
        /// </summary>
        public BLBaseFilter GetNewFilter(Type filterType, IServer server)
        {
            if (filterType == null || filterType.IsAbstract || !typeof(BLBaseFilter).IsAssignableFrom(filterType))
            {
                return null;
            }

            var constructor = filterType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IServer) }, null);

            return (BLBaseFilter)(constructor != null ? constructor.Invoke(new object[] { server }) : Activator.CreateInstance(filterType, true));
        }
    }
}
