/*
 * Adapts an HTML editor view model to one language tab. Text is read and written through the
 * editor-mode text, the read-only state is passed on to the editor, and the filled flag follows
 * the editor's TextChanged event.
 */
using System;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal class LocalizedHtmlTextViewModel : LocalizedContentViewModel, ILocalizedTextViewModel
    {
        /// <summary>
        /// IsFilled stays false until the editor raises TextChanged after this subscription.
        /// </summary>
        public LocalizedHtmlTextViewModel(HtmlTextViewModel htmlTextViewModel) : base(false)
        {
            HtmlTextViewModel = htmlTextViewModel;
            HtmlTextViewModel.TextChanged += OnHtmlTextChanged;
        }

        public HtmlTextViewModel HtmlTextViewModel { get; }

        String ILocalizedTextViewModel.Text
        {
            get { return HtmlTextViewModel.TextWithHtmlEditorMode; }
            set { HtmlTextViewModel.TextWithHtmlEditorMode = value; }
        }

        public override void SetReadonly(bool isReadonly)
        {
            base.SetReadonly(isReadonly);

            HtmlTextViewModel.IsReadOnly = isReadonly;
        }

        /// <summary>
        /// Whitespace-only text counts as not filled.
        /// </summary>
        private void OnHtmlTextChanged(string text)
        {
            IsFilled = !String.IsNullOrWhiteSpace(text);
        }
    }
}
