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
        /// <summary>
        /// The criteria of the text as written; blank text has none.
        /// </summary>
        public static CriteriaOperator Parse(string criteria)
        {
            return string.IsNullOrWhiteSpace(criteria) ? null : new TextCriteria(criteria.Trim());
        }

        private class TextCriteria : CriteriaOperator
        {
            private readonly string text;

            public TextCriteria(string text)
            {
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup }
}
