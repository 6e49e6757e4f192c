using System;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.HTMLEditor;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Html
{
    /// <summary>
    /// An HTML text being edited, visually or as HTML source; the text is stored with the mode it
    /// was edited in (TextWithHtmlEditorMode). Relative images load from the server's address.
    /// </summary>
    public class HtmlTextViewModel : BaseViewModel
    {
        private string text;
        private bool isHtmlMode;

        public HtmlTextViewModel(string serverUrl)
        {
            ServerUrl = serverUrl;
        }

        /// <summary>
        /// Raised with the new text after each change.
        /// </summary>
        public event Action<string> TextChanged;

        public string ServerUrl { get; }

        public string Text
        {
            get { return text; }

            set
            {
                if (SetPropertyValue(ref text, value))
                {
                    TextChanged?.Invoke(value);
                }
            }
        }

        public bool IsHtmlMode
        {
            get { return isHtmlMode; }
            set { SetPropertyValue(ref isHtmlMode, value); }
        }

        public string TextWithHtmlEditorMode
        {
            get { return HTMLTools.AddHtmlEditorModeToText(Text, IsHtmlMode); }

            set
            {
                IsHtmlMode = HTMLTools.IsHtmlEditorMode(value);
                Text = HTMLTools.RemoveHtmlEditorModeFromText(value);
            }
        }
    }
}

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI.HTMLEditor
{
    /// <summary>
    /// A text edited as HTML source starts with a mark saying so; one edited visually has none.
    /// </summary>
    public static class HTMLTools
    {
        private const string HtmlModeMark = "<!--html-->";

        public static string AddHtmlEditorModeToText(string text, bool isHtmlMode)
        {
            return isHtmlMode && text != null ? HtmlModeMark + text : text;
        }

        public static bool IsHtmlEditorMode(string text)
        {
            return text != null && text.StartsWith(HtmlModeMark, StringComparison.Ordinal);
        }

        public static string RemoveHtmlEditorModeFromText(string text)
        {
            return IsHtmlEditorMode(text) ? text.Substring(HtmlModeMark.Length) : text;
        }
    }
}
