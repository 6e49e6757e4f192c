using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules
{
    /// <summary>
    /// Requires a text that is not blank once trimmed.
    /// </summary>
    public class TrimmedStringRequiredValidationRule : RequiredValidationRule
    {
        public override bool Validate(Control control, object value)
        {
            return base.Validate(control, (value as string)?.Trim() ?? value);
        }
    }
}
