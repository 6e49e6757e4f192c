using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// A filter value edited as a choice of items, one of which (CustomItem) stands for free text.
    /// </summary>
    public interface ICustomItemSingleSelector
    {
        IReadOnlyList<object> Items { get; }

        object CustomItem { get; }

        object SelectedValue { get; set; }
    }

    /// <summary>
    /// A selector whose chosen value is kept in one object, saved and restored with the filter.
    /// </summary>
    public interface ISelectorValue
    {
        object Object { get; set; }
    }
}
