// Stand-in for DevExpress.XtraEditors: editors, buttons, labels, panels and forms, each built on the nearest WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText { None, LeftCenter, RightCenter }

    internal interface IEditValue
    {
        object EditValue { get; }
    }

    public class ImageOptions
    {
        private readonly Action changed;
        private Image image;

        internal ImageOptions(Action changed)
        {
            this.changed = changed;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; changed(); }
        }
    }

    public class FormIconOptions
    {
        private readonly Form form;

        internal FormIconOptions(Form form)
        {
            this.form = form;
        }

        public bool ShowIcon
        {
            get { return form.ShowIcon; }
            set { form.ShowIcon = value; }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>
    /// An empty control that draws and edits nothing in this stub, and its settings are only
    /// stored, unlike the DevExpress filter editor, which shows the criteria as an editable tree.
    /// </summary>
    public class FilterControl : Control
    {
        public int NodeSeparatorHeight { get; set; }

        public bool SortFilterColumns { get; set; }

        public CriteriaOperator FilterCriteria { get; set; }
    }

    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;

        public SimpleButton()
        {
            ImageOptions = new ImageOptions(() => Image = ImageOptions.Image);
        }

        public ImageOptions ImageOptions { get; }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        /// <summary>
        /// ShowFocusRectangle and StyleController are only stored in this stub, unlike DevExpress,
        /// which uses them for focus painting and shared styles.
        /// </summary>
        public DefaultBoolean ShowFocusRectangle { get; set; }

        public object StyleController { get; set; }

        public string ToolTip
        {
            get { return Hints.Get(this); }
            set { Hints.Set(this, value); }
        }
    }

    public class LabelControl : Label
    {
        private ImageAlignToText imageAlignToText;

        public LabelControl()
        {
            AutoSize = true;
            ImageOptions = new ImageOptions(UpdateImage);
            Appearance.Changed += () =>
            {
                Appearance.ApplyTo(this);
                UpdateImage();
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public ImageOptions ImageOptions { get; }

        public ImageAlignToText ImageAlignToText
        {
            get { return imageAlignToText; }
            set { imageAlignToText = value; UpdateImage(); }
        }

        public string ToolTip
        {
            get { return Hints.Get(this); }
            set { Hints.Set(this, value); }
        }

        private Image ShownImage => ImageOptions.Image ?? Appearance.Image;

        private void UpdateImage()
        {
            var image = ShownImage;
            if (image != null)
            {
                int space = image.Width + 3;
                Padding = imageAlignToText == ImageAlignToText.RightCenter ? new Padding(0, 0, space, 0) : new Padding(space, 0, 0, 0);
                MinimumSize = new Size(0, image.Height);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var image = ShownImage;
            if (image != null)
            {
                int x = imageAlignToText == ImageAlignToText.RightCenter ? Width - image.Width : 0;
                e.Graphics.DrawImage(image, x, (Height - image.Height) / 2, image.Width, image.Height);
            }
        }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            // Only the text colour changes in this stub; there is no HyperlinkClick event as
            // DevExpress provides.
            ForeColor = Color.Blue;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += () => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PopupContainerControl : PanelControl
    {
    }

    public class SeparatorControl : Control, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    /// <summary>
    /// A text box whose EditValue follows the text: a decimal while the editor holds a number or has a mask,
    /// otherwise the string. Setting EditValue shows it as text; EditValueChanged reports each change.
    /// </summary>
    public class TextEdit : TextBox, IEditValue
    {
        private object editValue;
        private bool showing;

        public TextEdit()
        {
            Properties = CreateProperties();
            Properties.Owner = this;
        }

        public RepositoryItemTextEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        /// <summary>
        /// A mask here only makes the value a decimal; typed text is not held to it, unlike
        /// DevExpress, which enforces the mask.
        /// </summary>
        protected virtual bool IsNumeric => IsNumber(editValue) || !string.IsNullOrEmpty(Properties.Mask.EditMask);

        internal static bool IsNumber(object value)
        {
            return value != null && Type.GetTypeCode(value.GetType()) is >= TypeCode.SByte and <= TypeCode.Decimal;
        }

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        protected void SetEditValue(object value, bool showText)
        {
            if (showText)
            {
                showing = true;
                Text = Properties.GetDisplayText(value);
                SelectionStart = Text.Length;
                showing = false;
            }
            if (!Equals(editValue, value))
            {
                editValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing)
            {
                return;
            }
            if (!IsNumeric)
            {
                SetEditValue(Text, false);
            }
            else if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var number))
            {
                SetEditValue(number, false);
            }
            else if (Text.Trim().Length == 0)
            {
                SetEditValue(Properties.AllowNullInput == DefaultBoolean.True ? null : (object)0m, false);
            }
            else
            {
                SetEditValue(editValue, true);
            }
        }
    }

    /// <summary>
    /// A number editor: the Up and Down keys and the mouse wheel step it by Increment; leaving it brings
    /// the value within MinValue..MaxValue (and to a whole number unless IsFloatValue).
    /// </summary>
    public class SpinEdit : TextEdit
    {
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        protected override bool IsNumeric => true;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSpinEdit();

        /// <summary>
        /// There are no spin buttons in this stub, unlike DevExpress; only the Up and Down keys and
        /// the wheel step the value.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Spin(e.KeyCode == Keys.Up ? 1 : -1);
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Spin(Math.Sign(e.Delta));
        }

        protected override void OnLeave(EventArgs e)
        {
            if (EditValue != null)
            {
                Spin(0);
            }
            base.OnLeave(e);
        }

        private void Spin(int steps)
        {
            var properties = Properties;
            decimal value = Convert.ToDecimal(EditValue ?? 0m) + steps * properties.Increment;
            if (!properties.IsFloatValue)
            {
                value = Math.Round(value);
            }
            if (properties.MaxValue > properties.MinValue)
            {
                value = Math.Min(properties.MaxValue, Math.Max(properties.MinValue, value));
            }
            SetEditValue(value, true);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class PopupContainerEdit : TextEdit
    {
        private ToolStripDropDown dropDown;

        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        public event EventHandler Popup;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemPopupContainerEdit();

        public void ShowPopup()
        {
            var control = Properties.PopupControl;
            if (control == null)
            {
                return;
            }
            dropDown = dropDown ?? new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Clear();
            dropDown.Items.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size, Margin = Padding.Empty });
            dropDown.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup()
        {
            dropDown?.Close();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Any click in the text opens the popup here, while DevExpress opens it from the
            // editor's drop-down button.
            ShowPopup();
        }
    }

    public class HyperLinkEdit : LinkLabel
    {
        private object editValue;

        public HyperLinkEdit()
        {
            Properties = new RepositoryItemHyperLinkEdit { Owner = this };
            AutoSize = true;
        }

        public RepositoryItemHyperLinkEdit Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Text = Convert.ToString(value); }
        }

        public event OpenLinkEventHandler OpenLink
        {
            add { Properties.OpenLink += value; }
            remove { Properties.OpenLink -= value; }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            Properties.RaiseOpenLink(this, editValue);
        }
    }

    public class ComboBoxEdit : ComboBox, IEditValue
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this) { Owner = this };
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set
            {
                SelectedIndex = value == null ? -1 : Items.IndexOf(value);
                if (SelectedIndex < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    Text = Convert.ToString(value);
                }
            }
        }
    }

    public class CheckEdit : CheckBox, IEditValue
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { Owner = this };
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool isChecked && isChecked; }
        }
    }

    /// <summary>
    /// Shows Image, or Properties.NullText while there is none. Image and SvgImage replace each other;
    /// an SVG image is not rendered, only marked.
    /// </summary>
    public class PictureEdit : PictureBox
    {
        private SvgImage svgImage;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit { Owner = this };
            BorderStyle = BorderStyle.FixedSingle;
        }

        public RepositoryItemPictureEdit Properties { get; }

        public new Image Image
        {
            get { return base.Image; }
            set { svgImage = null; base.Image = value; }
        }

        public SvgImage SvgImage
        {
            get { return svgImage; }
            set { base.Image = null; svgImage = value; Invalidate(); }
        }

        public string ToolTip
        {
            get { return Hints.Get(this); }
            set { Hints.Set(this, value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (base.Image == null)
            {
                TextRenderer.DrawText(e.Graphics, svgImage != null ? "SVG" : Properties.NullText, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
