namespace Com.Torsatra.ServiceManager.UIComponents.ViewFilter.Types
{
    /// <summary>
    /// Whether a report shows its filter beside the grid.
    /// </summary>
    public enum FilterVisibility
    {
        Hidden,
        Visible
    }
}
