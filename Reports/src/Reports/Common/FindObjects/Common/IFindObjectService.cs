/*
 * Generic search source raising OnFound with a bool, an int and a found list.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common
{
    internal interface IFindObjectService<T>
    {
        event Action<bool, int, IReadOnlyList<T>> OnFound;
    }
}
