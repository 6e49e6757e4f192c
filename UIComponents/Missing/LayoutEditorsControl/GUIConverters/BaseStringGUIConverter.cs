using Com.Torsatra.ServiceManager.BaseUI;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Shows a string value in a text editor; a read-only converter's editor cannot be changed.
    /// </summary>
    abstract class BaseStringGUIConverter<TEdit> where TEdit : TextEdit
    {
        protected BaseStringGUIConverter(TEdit editor, ValidityData validityData, bool isReadonly)
        {
            Editor = editor;
            ValidityData = validityData;
            editor.ReadOnly = isReadonly;
        }

        public TEdit Editor { get; }

        public ValidityData ValidityData { get; }

        public virtual object Value
        {
            get { return Editor.EditValue; }
            set { Editor.EditValue = value; }
        }
    }
}
