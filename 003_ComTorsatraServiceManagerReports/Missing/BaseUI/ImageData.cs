namespace Com.Torsatra.ServiceManager.BaseUI
{
    /// <summary>
    /// An image a cell shows, by the address it is loaded from; Empty shows none.
    /// </summary>
    public class ImageData
    {
        public static readonly ImageData Empty = new ImageData(null);

        public ImageData(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public bool IsEmpty
        {
            get { return Url == null; }
        }
    }
}
