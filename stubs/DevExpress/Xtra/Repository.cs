// Stand-in for DevExpress.XtraEditors.Controls, .Repository and .Mask (editor settings) and DevExpress.XtraRichEdit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public enum CameraMenuItemVisibility { Auto, Never }

    public enum PictureSizeMode { Clip, Stretch, Zoom }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; }

        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { PlainText, Html }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Editor settings. When an editor owns them (its Properties), the settings that show are passed on to it.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance.Changed += () =>
            {
                if (Owner != null)
                {
                    Appearance.ApplyTo(Owner);
                }
            };
        }

        internal Control Owner { get; set; }

        public string Name { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public DefaultBoolean AllowHtmlDraw { get; set; }

        public bool AutoHeight { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (Owner is TextBoxBase textBox)
                {
                    textBox.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each setting takes effect as soon as
        /// it is set, unlike DevExpress, which holds back updates between the two calls.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        internal virtual string GetDisplayText(object value)
        {
            return value is IFormattable formattable && !string.IsNullOrEmpty(DisplayFormat.FormatString)
                ? formattable.ToString(DisplayFormat.FormatString, CultureInfo.CurrentCulture)
                : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>
        /// The mask is only stored in this stub and never restricts what can be typed, unlike
        /// DevExpress, where EditMask governs the editor's input.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();

        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                if (Owner is TextBoxBase textBox)
                {
                    // A MaxLength of zero gives the owning text box a limit of 32767 characters in
                    // this stub, unlike DevExpress, where zero means no limit.
                    textBox.MaxLength = value > 0 ? value : 32767;
                }
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Increment, MinValue and MaxValue are only stored in this stub: no spin buttons use them
        /// and no value is held to the range, unlike DevExpress.
        /// </summary>
        public decimal Increment { get; set; } = 1m;

        public bool IsFloatValue { get; set; } = true;

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox comboBox;
        private TextEditStyles textEditStyle;

        internal RepositoryItemComboBox(ComboBox comboBox)
        {
            this.comboBox = comboBox;
        }

        public ComboBox.ObjectCollection Items => comboBox.Items;

        public bool Sorted
        {
            get { return comboBox.Sorted; }
            set { comboBox.Sorted = value; }
        }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set
            {
                textEditStyle = value;
                comboBox.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        public bool SingleClick { get; set; }

        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink(object sender, object editValue)
        {
            // Handled is never read after the handlers run, so a link that no handler opens stays
            // unopened here, unlike DevExpress, which opens the link itself when Handled stays
            // false.
            OpenLink?.Invoke(sender, new OpenLinkEventArgs(editValue));
        }
    }

    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public DocumentFormat DocumentFormat { get; set; }

        public bool ShowCaretInReadOnly { get; set; }

        /// <summary>
        /// HTML is shown as its text on one line: tags are dropped and white space collapsed.
        /// </summary>
        internal override string GetDisplayText(object value)
        {
            var text = base.GetDisplayText(value);
            if (DocumentFormat != DocumentFormat.Html)
            {
                return text;
            }
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            return Regex.Replace(text, @"\s+", " ").Trim();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public bool AutoWidth
        {
            // AutoWidth and Caption go straight to the owning control, so they throw a
            // NullReferenceException before an editor owns these settings, unlike DevExpress,
            // which keeps them on the settings object.
            get { return Owner.AutoSize; }
            set { Owner.AutoSize = value; }
        }

        public string Caption
        {
            get { return Owner.Text; }
            set { Owner.Text = value; }
        }
    }

    public class PictureCaption
    {
        public ContentAlignment Alignment { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private string nullText;
        private PictureSizeMode sizeMode;

        public Image InitialImage => (Owner as PictureBox)?.InitialImage;

        public string NullText
        {
            get { return nullText; }
            set
            {
                nullText = value;
                Owner?.Invalidate();
            }
        }

        public bool AllowFocused { get; set; }

        public bool ShowMenu { get; set; }

        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set
            {
                sizeMode = value;
                ((PictureBox)Owner).SizeMode = value == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom
                    : value == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            }
        }

        public Size SvgImageSize { get; set; }

        public PictureCaption Caption { get; } = new PictureCaption();
    }
}
