using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Common.UploadFilter
{
    /// <summary>
    /// A filter criterion given either as a mask (Value) or as a list of values uploaded to the
    /// server beforehand, then named by FilterId.
    /// </summary>
    [Serializable]
    public class UploadFilterData<T> : IUploadFilterData
    {
        [NonSerialized]
        private readonly ServerConnect server;

        public UploadFilterData(QueryFilterTypeKey filterType, ServerConnect server)
        {
            FilterType = filterType;
            this.server = server;
        }

        public QueryFilterTypeKey FilterType { get; }

        public ServerConnect Server => server;

        public BLBaseGUID FilterId { get; set; }

        public bool FilterLoaded => FilterId != null;

        public object Value { get; set; }

        public Type InnerType => typeof(T);

        public Guid? PreferenceId { get; set; }

        public void Clear()
        {
            Value = null;
            FilterId = null;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public void Dispose()
        {
            Clear();
        }
    }

    /// <summary>
    /// The kind of upload filter a filter field holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class QueryFilterSelectorAttribute : Attribute
    {
        public QueryFilterSelectorAttribute(QueryFilterTypeKey filterType)
        {
            FilterType = filterType;
        }

        public QueryFilterTypeKey FilterType { get; }
    }

    /// <summary>
    /// What the uploaded values of a filter property are called ("logins", "nicknames").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UploadFilterDataTextAttribute : Attribute
    {
        public UploadFilterDataTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
