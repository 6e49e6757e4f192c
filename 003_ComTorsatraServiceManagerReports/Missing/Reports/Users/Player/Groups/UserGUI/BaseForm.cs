using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Base of the WinForms windows (also of the levels window).
    /// </summary>
    public partial class BaseForm : XtraForm
    {
    }

    /// <summary>
    /// Base of the WinForms controls that the logic updates from other threads through Invoke.
    /// </summary>
    public class BaseInvokeControl : XtraUserControl
    {
    }

    /// <summary>
    /// Gives forms and controls the suite's common setup; the stand-in suite has no bar manager and
    /// no tool tip settings, so there is nothing to set up (also used by the levels window and
    /// ImageHelper).
    /// </summary>
    public static partial class DevExpressControlHelper
    {
        public static void IncludeBarManager(Form form)
        {
        }

        public static void ConfigureDefaultToolTip(ToolTipController toolTipController)
        {
        }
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
