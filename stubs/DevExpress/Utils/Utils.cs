// Stand-in for DevExpress.Utils (WinForms): appearance and option holders, image collections, tool tips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Numeric }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum ToolTipLocation { Default }

    public class FormatInfo
    {
        public string FormatString { get; set; }

        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseImage { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly Action changed;
        private HorzAlignment hAlignment;

        internal TextOptions(Action changed)
        {
            this.changed = changed;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; changed(); }
        }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }
    }

    /// <summary>
    /// Colors, font and image of a control or cell; a control that owns it applies each change to itself.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor;
        private Color foreColor;
        private Font font;
        private FontStyle fontStyleDelta;
        private Image image;

        public AppearanceObject()
        {
            TextOptions = new TextOptions(() => Changed?.Invoke());
        }

        internal event Action Changed;

        /// <summary>
        /// Setting a colour here leaves Options.UseBackColor and UseForeColor as they are. In
        /// DevExpress, assigning an appearance property turns its Use flag on.
        /// </summary>
        public Color BackColor { get { return backColor; } set { Set(ref backColor, value); } }

        public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }

        public Font Font { get { return font; } set { Set(ref font, value); } }

        public FontStyle FontStyleDelta { get { return fontStyleDelta; } set { Set(ref fontStyleDelta, value); } }

        public Image Image { get { return image; } set { Set(ref image, value); } }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke();
        }

        /// <summary>
        /// Ignores the Options flags: an opaque colour, a font or a style delta is applied whatever
        /// its Use flag says. DevExpress applies a property only while its flag is set.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (backColor.A == 255)
            {
                control.BackColor = backColor;
            }
            if (foreColor.A == 255)
            {
                control.ForeColor = foreColor;
            }
            if (font != null || fontStyleDelta != FontStyle.Regular)
            {
                var baseFont = font ?? control.Font;
                control.Font = new Font(baseFont, baseFont.Style | fontStyleDelta);
            }
            if (control is TextBox textBox && TextOptions.HAlignment != HorzAlignment.Default)
            {
                textBox.TextAlign = TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }
    }

    public class ViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class OptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; }

        public bool Editable { get; set; }
    }

    public class OptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class OptionsFilter
    {
        public bool AllowAutoFilter { get; set; }

        public bool AllowColumnMRUFilterList { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowFilterEditor { get; set; }

        public bool AllowMRUFilterList { get; set; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; }

        public bool AllowSize { get; set; }

        public DefaultBoolean AllowSort { get; set; }

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        internal readonly ImageList List = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageList.ImageCollection Images => List.Images;

        /// <summary>
        /// The value is kept but never loaded into Images, whereas DevExpress fills the collection
        /// from it.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }

        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            var images = Images.Cast<Image>().ToList();
            var keys = Images.Keys.Cast<string>().ToList();
            images.Insert(index, image);
            keys.Insert(index, name);
            Images.Clear();
            for (int i = 0; i < images.Count; i++)
            {
                Images.Add(keys[i] ?? string.Empty, images[i]);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; }

        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }

        public Point ControlMousePosition { get; }

        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private object shownObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Raised only when Track is called, not on its own as the mouse moves over a control, as
        /// in DevExpress.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }

        public int AutoPopDelay { get; set; } = 5000;

        /// <summary>
        /// The location argument is ignored, and the hint always appears under the control's left
        /// edge. DevExpress places it by the location given.
        /// </summary>
        public void ShowHint(string toolTip, Control control, ToolTipLocation toolTipLocation)
        {
            this.toolTip.Show(toolTip, control, 0, control.Height, AutoPopDelay);
        }

        internal void Track(Control control, Point point)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, point);
            GetActiveObjectInfo?.Invoke(this, e);
            if (e.Info == null)
            {
                if (shownObject != null)
                {
                    toolTip.Hide(control);
                }
                shownObject = null;
            }
            else if (!Equals(e.Info.Object, shownObject))
            {
                shownObject = e.Info.Object;
                toolTip.Show(e.Info.Text, control, point.X + 12, point.Y + 18, AutoPopDelay);
            }
        }
    }

    internal static class Hints
    {
        private static readonly ToolTip Tip = new ToolTip();

        internal static string Get(Control control) => Tip.GetToolTip(control);

        internal static void Set(Control control, string text) => Tip.SetToolTip(control, text);
    }

    internal static class ListViews
    {
        internal static ListView Details(ListView list)
        {
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            return list;
        }

        internal static void Fit(ListView list, IList<bool> fixedWidths)
        {
            int index = fixedWidths.IndexOf(false);
            if (index < 0 || index >= list.Columns.Count)
            {
                return;
            }
            int others = list.Columns.Cast<ColumnHeader>().Where((column, i) => i != index).Sum(column => column.Width);
            list.Columns[index].Width = Math.Max(20, list.ClientSize.Width - others - SystemInformation.VerticalScrollBarWidth);
        }
    }
}
