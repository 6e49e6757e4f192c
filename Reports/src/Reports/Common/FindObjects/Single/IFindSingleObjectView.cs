/*
 * Search view holding one readable and writable selection, plus a presenter-assigned callback for
 * one chosen object.
 */
using System;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Single
{
    internal interface IFindSingleObjectView<T> : IFindObjectView
    {
        T Selected { get; set; }

        Action<T> Select { set; }
    }
}
