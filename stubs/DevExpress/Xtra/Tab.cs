// Stand-in for DevExpress.XtraTab: a WinForms TabControl whose pages carry an image and a tool tip.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                (Parent as XtraTabControl)?.UpdateImages();
            }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    public class XtraTabPageCollection : IEnumerable
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count => owner.Pages.Count;

        public XtraTabPage this[int index] => (XtraTabPage)owner.Pages[index];

        public void Add(XtraTabPage page)
        {
            owner.Pages.Add(page);
            owner.UpdateImages();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages)
            {
                Add(page);
            }
        }

        public void Clear(bool disposePages)
        {
            var pages = owner.Pages.Cast<TabPage>().ToList();
            owner.Pages.Clear();
            if (disposePages)
            {
                pages.ForEach(page => page.Dispose());
            }
        }

        public IEnumerator GetEnumerator() => owner.Pages.GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            ImageList = images;
            ShowToolTips = true;
        }

        public new XtraTabPageCollection TabPages { get; }

        internal TabPageCollection Pages => base.TabPages;

        /// <summary>
        /// This appearance is stored but never applied to the tabs in this stub, unlike DevExpress,
        /// where it styles the tab control.
        /// </summary>
        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (Pages.Contains(value))
                {
                    SelectedTab = value;
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void UpdateImages()
        {
            images.Images.Clear();
            foreach (var page in Pages.OfType<XtraTabPage>())
            {
                page.ImageIndex = page.Image == null ? -1 : images.Images.Count;
                if (page.Image != null)
                {
                    images.Images.Add(page.Image);
                }
            }
        }
    }
}
