/*
 * Provides an attached property IsLoading. Every change re-runs Update, which removes the
 * element's earlier BusyAdorner and adds a new one while IsLoading is true, so toggling never
 * stacks covers. The cover is drawn as half-transparent white with centred "Loading..." text.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF
{
    /// <summary>
    /// IsLoading covers the element with a busy overlay that also takes its mouse clicks.
    /// </summary>
    public static class LoadingIndicator
    {
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.RegisterAttached(
            "IsLoading", typeof(bool), typeof(LoadingIndicator), new PropertyMetadata(false, (d, e) => Update((UIElement)d)));

        public static bool GetIsLoading(UIElement element)
        {
            return (bool)element.GetValue(IsLoadingProperty);
        }

        public static void SetIsLoading(UIElement element, bool value)
        {
            element.SetValue(IsLoadingProperty, value);
        }

        /// <summary>
        /// An element not yet in a window has no adorner layer; it is updated again once loaded.
        /// </summary>
        private static void Update(UIElement element)
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer == null)
            {
                if (element is FrameworkElement frameworkElement)
                {
                    // Removing the handler before adding it keeps a single handler, however often
                    // the value changes before the element loads.
                    frameworkElement.Loaded -= OnLoaded;
                    frameworkElement.Loaded += OnLoaded;
                }

                return;
            }

            // GetAdorners gives null when the element has no adorners, hence the empty fallback.
            foreach (var adorner in layer.GetAdorners(element)?.OfType<BusyAdorner>() ?? Enumerable.Empty<BusyAdorner>())
            {
                layer.Remove(adorner);
            }

            if (GetIsLoading(element))
            {
                layer.Add(new BusyAdorner(element));
            }
        }

        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement)sender).Loaded -= OnLoaded;
            Update((UIElement)sender);
        }

        private sealed class BusyAdorner : Adorner
        {
            /// <summary>
            /// One brush shared by every cover: white with alpha 0x80, roughly half opacity.
            /// </summary>
            private static readonly Brush Shade = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF));

            public BusyAdorner(UIElement element)
                : base(element)
            {
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                // The cover fills the element's current rendered size, and the text is centred: a
                // 200×100 element with 60×18 text puts the text at (70, 41).
                var size = AdornedElement.RenderSize;
                var text = new FormattedText("Loading...", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    new Typeface(SystemFonts.MessageFontFamily.Source), 14, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                drawingContext.DrawRectangle(Shade, null, new Rect(size));
                drawingContext.DrawText(text, new Point((size.Width - text.Width) / 2, (size.Height - text.Height) / 2));
            }
        }
    }
}
