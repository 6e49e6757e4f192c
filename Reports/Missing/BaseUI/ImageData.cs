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

        /// <summary>
        /// The image itself, for an image that has no address.
        /// </summary>
        public byte[] Bytes { get; private set; }

        public bool IsEmpty
        {
            get { return Url == null && Bytes == null; }
        }

        public static ImageData Create(byte[] bytes)
        {
            return new ImageData(null) { Bytes = bytes };
        }
    }
}
