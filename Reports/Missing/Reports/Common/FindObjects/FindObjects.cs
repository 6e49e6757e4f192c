using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects
{
    /// <summary>
    /// What a search found: the objects returned and how many matched in all.
    /// </summary>
    internal class FindObjects<T>
    {
        public FindObjects(IReadOnlyList<T> objects, int totalCount)
        {
            Objects = objects;
            TotalCount = totalCount;
        }

        public IReadOnlyList<T> Objects { get; }

        public int TotalCount { get; }
    }
}
