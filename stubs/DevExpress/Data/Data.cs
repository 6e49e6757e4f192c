// Stand-in for DevExpress.Data (sorting and unbound columns) and its filtering criteria types.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, String }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup }
}
