/*
 * Search view for multiple results; the presenter assigns a callback receiving the chosen list.
 */
using System;
using System.Collections.Generic;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Multi
{
    internal interface IFindMultiObjectsView<T> : IFindObjectView
    {
        Action<IReadOnlyList<T>> Select { set; }
    }
}
