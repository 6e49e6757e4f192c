using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a yes/no filter property: a check box with the property's description.
    /// </summary>
    public class CheckGUIConverter
    {
        private readonly CheckEdit checkEdit = new CheckEdit { AutoSize = true };

        public CheckGUIConverter(string description)
        {
            checkEdit.Text = description;
        }

        public Control Editor => checkEdit;

        public object Value
        {
            get { return checkEdit.EditValue; }
            set { checkEdit.EditValue = value; }
        }
    }
}
