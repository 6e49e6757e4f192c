using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Base of the WinForms windows (also of the levels window).
    /// </summary>
    public class BaseForm : XtraForm
    {
    }

    /// <summary>
    /// Base of the WinForms controls that the logic updates from other threads through Invoke.
    /// </summary>
    public class BaseInvokeControl : XtraUserControl
    {
    }
}

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules
{
    /// <summary>
    /// Requires a value that is not blank once trimmed.
    /// </summary>
    public class TrimmedStringRequiredValidationRule : RequiredValidationRule
    {
        public override bool Validate(Control control, object value)
        {
            return base.Validate(control, value is string text ? text.Trim() : value);
        }
    }
}
