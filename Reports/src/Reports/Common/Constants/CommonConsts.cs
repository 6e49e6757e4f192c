/*
 * Shared report strings, including composite format templates whose {0} placeholder is filled by
 * string.Format-style formatting.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Constants
{
    internal static class CommonConsts
    {
        public const string SYSTEM = "System";

        /// <summary>
        /// This begins with a space and a comma, so formatting 150 and appending it after existing
        /// text yields " ,Revenue: 150".
        /// </summary>
        internal const string REVENUE_SUMMARY_FORMAT = " ,Revenue: {0}";

        internal const string BALANCE_SUMMARY_FORMAT = "{0}";

        public const string DOCUMENT_DESCRIPTION = "Document Description";

        /// <summary>
        /// EMPTY is a single space, not an empty string.
        /// </summary>
        public const string EMPTY = " ";

        public const string NAME_GROUP = "Table Group Name";

        public const string NAME = "Name";

        /// <summary>
        /// Formatting "12:00" gives "(start 12:00)".
        /// </summary>
        internal const string TOURNAMENT_START_DATE_FORMAT = "(start {0})";

        public const string INVALID_DATA = "!!!INVALID DATA!!!";
    }
}
