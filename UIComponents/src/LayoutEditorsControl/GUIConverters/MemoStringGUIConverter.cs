/*
 * Wraps a new DevExpress MemoEdit in the shared string converter base and passes string values
 * through StringUtils.ReplaceEndsOfLines before handing them to the base Value.
 */
using Com.Torsatra.ServiceManager.Utils;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    class MemoStringGUIConverter : BaseStringGUIConverter<MemoEdit>
    {
        /// <summary>
        /// Without validity data the editor is read-only; the constructor taking validity data
        /// makes it editable.
        /// </summary>
        public MemoStringGUIConverter()
            : this(null, true)
        {
        }

        public MemoStringGUIConverter(BaseUI.ValidityData validityData)
            : this(validityData, false)
        {
        }

        private MemoStringGUIConverter(BaseUI.ValidityData validityData, bool isReadonly)
            : base(new MemoEdit(), validityData, isReadonly)
        {
        }

        public override object Value
        {
            get { return base.Value; }
            // Only strings go through ReplaceEndsOfLines; null and values of other types reach the
            // base setter unchanged.
            set { base.Value = value is string ? StringUtils.ReplaceEndsOfLines((string) value) : value; }
        }
    }
}
