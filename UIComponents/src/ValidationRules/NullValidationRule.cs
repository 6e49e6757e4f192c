/*
 * A DevExpress validation rule that rejects the value 0 with a critical error on enabled controls.
 * A disabled control always passes, and the parameterless constructor uses the VALUE_CANT_BE_EMPTY
 * resource text.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.UIComponents.Properties;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules
{
    public class NullValidationRule : ConditionValidationRule
    {
        public NullValidationRule() : this(Resources.VALUE_CANT_BE_EMPTY)
        {
        }

        public NullValidationRule(string errorText)
        {
            ConditionOperator = ConditionOperator.NotEquals;
            Value1 = 0;
            ErrorText = errorText;
            ErrorType = ErrorType.Critical;
        }

        public override bool Validate(Control control, object value)
        {
            // Short-circuits, so the base NotEquals-0 condition is checked only while the control
            // is enabled.
            return !control.Enabled || base.Validate(control, value);
        }
    }
}
