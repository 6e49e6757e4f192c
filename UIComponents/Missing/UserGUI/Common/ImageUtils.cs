using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI.Common
{
    /// <summary>
    /// Images as bytes and back, and the file dialogs that open and save them.
    /// </summary>
    public static class ImageUtils
    {
        public static Image ToImage(this byte[] bytes)
        {
            return bytes == null ? null : Image.FromStream(new MemoryStream(bytes));
        }

        public static SvgImage ToSvgImage(byte[] bytes)
        {
            return new SvgImage(new MemoryStream(bytes));
        }

        public static byte[] ToByteArray(Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The chosen file, or null when the dialog was cancelled.
        /// </summary>
        public static string OpenDialogImageFile(string filter)
        {
            using (var dialog = new OpenFileDialog { Filter = filter })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Saves the image in its format to the file the user chooses.
        /// </summary>
        public static void SaveDialogImage(Image image, ImageFormat format)
        {
            var extension = new ImageFormatConverter().ConvertToString(format).ToLowerInvariant();

            using (var dialog = new SaveFileDialog { Filter = "Image (*." + extension + ")|*." + extension, DefaultExt = extension })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    image.Save(dialog.FileName, format);
                }
            }
        }
    }

    /// <summary>
    /// The clipboard's image as PNG bytes.
    /// </summary>
    public static class ImageClipboard
    {
        public static bool ContainsImage()
        {
            return Clipboard.ContainsImage();
        }

        public static void SetData(byte[] image)
        {
            Clipboard.SetImage(image.ToImage());
        }

        public static byte[] GetData()
        {
            var image = Clipboard.GetImage();

            return image == null ? null : ImageUtils.ToByteArray(image, ImageFormat.Png);
        }
    }
}
