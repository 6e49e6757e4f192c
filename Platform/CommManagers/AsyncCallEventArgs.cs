using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// Result of a simplified call; a failed call is not loaded and has no objects.
    /// </summary>
    public class AsyncCallEventArgs : EventArgs
    {
        public AsyncCallEventArgs(bool isLoaded, IReadOnlyList<object> objects, long totalRecords)
        {
            IsLoaded = isLoaded;
            Objects = objects;
            TotalRecords = totalRecords;
        }

        public bool IsLoaded { get; }

        public IReadOnlyList<object> Objects { get; }

        public long TotalRecords { get; }
    }
}
