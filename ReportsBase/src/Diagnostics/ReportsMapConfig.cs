namespace Com.Torsatra.ServiceManager.ReportsBase.Diagnostics
{
    /// <summary>
    /// The class contains settings related to generation of "Reports Map".
    /// </summary>
    internal static class ReportsMapConfig
    {
        /// <summary>
        /// Show splitters in flat report path view.
        /// </summary>
        internal static bool IsShowSplitters => true;

        /// <summary>
        /// Show categories in flat report path view.
        /// </summary>
        internal static bool IsShowCategories => false;

        /// <summary>
        /// Show category orders in flat report path view.
        /// </summary>
        internal static bool IsShowCategoryOrders => false;

        /// <summary>
        /// Sort flat report by Categories.
        /// </summary>
        internal static bool IsSortByCategories => false;

        /// <summary>
        /// Show unused report objects in the view as well.
        /// </summary>
        internal static bool IsShowUnusedTypes => false;

        /// <summary>
        /// Show minimalistic set of paths.
        /// </summary>
        internal static bool IsMinimalistic => false;
    }
}
