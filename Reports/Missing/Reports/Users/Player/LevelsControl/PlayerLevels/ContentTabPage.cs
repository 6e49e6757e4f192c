using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// A tab page filled by one control.
    /// </summary>
    public class ContentTabPage<T> : XtraTabPage where T : Control
    {
        public ContentTabPage(T content)
        {
            Content = content;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
        }

        public T Content { get; }

        /// <summary>
        /// Shows the content's text (such as a level name in this language) as the tab's hint.
        /// </summary>
        public void OnContentChanged(string text)
        {
            Tooltip = text;
        }
    }

    /// <summary>
    /// A tab page filled by one control, for the item of the given id (e.g. a language).
    /// </summary>
    public class ContentTabPage<TId, T> : ContentTabPage<T> where T : Control
    {
        public ContentTabPage(TId id, T content) : base(content)
        {
            Id = id;
        }

        public TId Id { get; }
    }
}
