// Stand-in for DevExpress.XtraEditors.DXErrorProvider: error icons beside controls and validation rules.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// This stub has three error types; DevExpress also defines None, Information and user types,
    /// among others.
    /// </summary>
    public enum ErrorType { Default, Warning, Critical }

    /// <summary>
    /// This stub has only three operators; DevExpress also offers Equals, Between, Contains, Less,
    /// Greater and others.
    /// </summary>
    public enum ConditionOperator { None, NotEquals, IsNotBlank }

    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }

        public abstract bool Validate(Control control, object value);
    }

    public abstract class ValidationRule : ValidationRuleBase
    {
    }

    /// <summary>
    /// Compares the value with Value1 (numbers by amount, whatever their type) or checks that it is not blank
    /// (null or empty text).
    /// </summary>
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }

        public object Value1 { get; set; }

        public override bool Validate(Control control, object value)
        {
            switch (ConditionOperator)
            {
                case ConditionOperator.NotEquals:
                    return TextEdit.IsNumber(value) && TextEdit.IsNumber(Value1)
                        ? Convert.ToDecimal(value) != Convert.ToDecimal(Value1)
                        : !Equals(value, Value1);
                case ConditionOperator.IsNotBlank:
                    return !string.IsNullOrEmpty(Convert.ToString(value));
                // Every operator other than the two above accepts any value in this stub, while
                // DevExpress evaluates each operator it defines.
                default:
                    return true;
            }
        }
    }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        private static readonly Icon ErrorIcon = SmallIcon(SystemIcons.Error);
        private static readonly Icon WarningIcon = SmallIcon(SystemIcons.Warning);
        private readonly ErrorProvider critical = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = ErrorIcon };
        private readonly ErrorProvider warning = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = WarningIcon };

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
        {
            container.Add(this);
        }

        private static Icon SmallIcon(Icon icon)
        {
            return Icon.FromHandle(new Bitmap(icon.ToBitmap(), 16, 16).GetHicon());
        }

        public ContainerControl ContainerControl
        {
            get { return critical.ContainerControl; }
            set { critical.ContainerControl = warning.ContainerControl = value; }
        }

        public void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            critical.SetError(control, errorType == ErrorType.Warning ? string.Empty : errorText ?? string.Empty);
            warning.SetError(control, errorType == ErrorType.Warning ? errorText ?? string.Empty : string.Empty);
        }

        public void ClearErrors()
        {
            critical.Clear();
            warning.Clear();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                critical.Dispose();
                warning.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Checks controls against their rules on request and marks the failing ones with the rule's error text.
    /// </summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        private readonly DXErrorProvider errorProvider = new DXErrorProvider();

        public DXValidationProvider()
        {
        }

        public DXValidationProvider(IContainer container)
        {
            container.Add(this);
        }

        public bool ValidateHiddenControls { get; set; } = true;

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (rule == null)
            {
                rules.Remove(control);
            }
            else
            {
                rules[control] = rule;
            }
        }

        public bool Validate()
        {
            return rules.Keys.ToList().Count(control => !Validate(control)) == 0;
        }

        public bool Validate(Control control)
        {
            if (!rules.TryGetValue(control, out var rule))
            {
                return true;
            }
            bool valid = !ValidateHiddenControls && !control.Visible
                || rule.Validate(control, control is IEditValue editor ? editor.EditValue : control.Text);
            errorProvider.SetError(control, valid ? null : rule.ErrorText, rule.ErrorType);
            return valid;
        }

        public void ClearErrors()
        {
            errorProvider.ClearErrors();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
