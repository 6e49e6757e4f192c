using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// What a repository call gave back; a failed call is not loaded and has no value.
    /// </summary>
    public class CallResult<T>
    {
        public static readonly CallResult<T> Empty = new CallResult<T>();

        private CallResult()
        {
        }

        public CallResult(T value)
        {
            Value = value;
            IsLoaded = true;
        }

        public bool IsLoaded { get; }

        public T Value { get; }
    }

    /// <summary>
    /// A list a repository call gave back; TotalRecords may exceed the count of a cut-short list.
    /// </summary>
    public class ListCallResult<T>
    {
        public static readonly ListCallResult<T> EmptyList = new ListCallResult<T>();

        private ListCallResult()
        {
            Value = new T[0];
        }

        public ListCallResult(IReadOnlyList<T> value)
            : this(value, value.Count)
        {
        }

        public ListCallResult(IReadOnlyList<T> value, long totalRecords)
        {
            Value = value;
            TotalRecords = totalRecords;
            IsLoaded = true;
        }

        public bool IsLoaded { get; }

        public IReadOnlyList<T> Value { get; }

        public long TotalRecords { get; }
    }
}
