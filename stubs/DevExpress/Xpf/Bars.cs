// Stand-in for DevExpress.Xpf.Bars: a bar manager holding tool bars of button items, the item click args and the popup menu.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    [ContentProperty(nameof(Bars))]
    public class BarManager : ToolBarTray
    {
        public Collection<ToolBar> Bars => ToolBars;
    }

    public class Bar : ToolBar
    {
        /// <summary>
        /// IsMainMenu has no effect in this stub, unlike DevExpress, where it makes the bar serve
        /// as the window's main menu.
        /// </summary>
        public bool IsMainMenu { get; set; }
    }

    // A tool bar button that shows its Glyph before its Content and raises ItemClick when clicked.
    public class BarButtonItem : Button
    {
        public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register(
            nameof(Glyph), typeof(ImageSource), typeof(BarButtonItem));

        private static readonly DataTemplate GlyphTemplate = (DataTemplate)XamlReader.Parse(
            "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'><StackPanel Orientation='Horizontal'>"
            + "<Image Source='{Binding Glyph, RelativeSource={RelativeSource AncestorType=Button}}' Stretch='None'/>"
            + "<ContentPresenter Content='{Binding}' Margin='3,0,0,0'/></StackPanel></DataTemplate>");

        public BarButtonItem()
        {
            ContentTemplate = GlyphTemplate;
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public ImageSource Glyph
        {
            get => (ImageSource)GetValue(GlyphProperty);
            set => SetValue(GlyphProperty, value);
        }

        protected override void OnClick()
        {
            base.OnClick();
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarButtonItem item)
        {
            Item = item;
        }

        public BarButtonItem Item { get; }
    }

    public class PopupMenu : ContextMenu
    {
        public UIElement Owner => PlacementTarget;
    }
}
