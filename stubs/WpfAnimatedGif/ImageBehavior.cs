// Stand-in for WpfAnimatedGif.ImageBehavior: the attached property that names an image's animated source.
using System.Windows;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        /// <summary>
        /// No change callback is registered here, so this only stores the value; the library's
        /// version also loads and animates the image.
        /// </summary>
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null));

        public static ImageSource GetAnimatedSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(AnimatedSourceProperty);
        }

        public static void SetAnimatedSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(AnimatedSourceProperty, value);
        }
    }
}
