namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// The pages of the web documentation.
    /// </summary>
    public static class WebDocPages
    {
        public static readonly WebDocPage DOCS_URL_SEGMENTATION_START = new WebDocPage("segmentation/start");
    }
}
