/*
 * A DevExpress validation rule that requires a non-blank value and reports a blank one as a
 * critical error. It lets any hidden or disabled control pass.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.UIComponents.Properties;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules
{
    public class RequiredValidationRule : ConditionValidationRule
    {
        public RequiredValidationRule() : this(Resources.VALUE_CANT_BE_EMPTY)
        {
        }

        public RequiredValidationRule(string errorText)
        {
            ConditionOperator = ConditionOperator.IsNotBlank;
            ErrorText = errorText;
            ErrorType = ErrorType.Critical;
        }

        public override bool Validate(Control control, object value)
        {
            // The base IsNotBlank check runs only for a control that is both visible and enabled.
            // The parameterless constructor uses the VALUE_CANT_BE_EMPTY resource text.
            return !control.Visible || !control.Enabled || base.Validate(control, value);
        }
    }
}
