using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a number filter property that may be left empty; the value is read as the
    /// property's number type (whole numbers for whole types).
    /// </summary>
    public class NumberGUIConverter
    {
        private readonly SpinEdit spinEdit = new SpinEdit { Width = 100 };
        private readonly Type type;

        public NumberGUIConverter(Type type)
        {
            this.type = Nullable.GetUnderlyingType(type) ?? type;
            spinEdit.Properties.AllowNullInput = DefaultBoolean.True;
            spinEdit.Properties.IsFloatValue = this.type != typeof(int);
        }

        public Control Editor => spinEdit;

        public object Value
        {
            get { return spinEdit.EditValue == null ? null : Convert.ChangeType(spinEdit.EditValue, type); }
            set { spinEdit.EditValue = value == null ? null : (object)Convert.ToDecimal(value); }
        }
    }
}
