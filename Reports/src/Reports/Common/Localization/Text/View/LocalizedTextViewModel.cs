/*
 * Plain-text language tab whose filled flag follows its Text property.
 */
using System;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal class LocalizedTextViewModel : LocalizedContentViewModel, ILocalizedTextViewModel
    {
        private String text;
        public String Text
        {
            get { return text; }
            set
            {
                // OnTextChanged runs only when SetPropertyValue reports a change, so IsFilled is
                // recomputed only for a different value; whitespace-only text counts as empty.
                if (SetPropertyValue(ref text, value))
                {
                    OnTextChanged();
                }
            }
        }

        protected virtual void OnTextChanged()
        {
            IsFilled = !String.IsNullOrWhiteSpace(this.Text);
        }

        public LocalizedTextViewModel() : base(false)
        {
        }        
    }
}
