using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// One field of a report's filter in the panel above the grid: its caption and its GUI
    /// converter's editor. Apply writes the editor's value into the filter; Load, when there is
    /// one, fills the editor from the server.
    /// </summary>
    public class FilterFieldViewModel
    {
        public FilterFieldViewModel(string caption, Control editor, Action apply, Func<Task<bool>> load = null)
        {
            Caption = caption;
            Editor = editor;
            Apply = apply;
            Load = load;
        }

        public string Caption { get; }

        public Control Editor { get; }

        public Action Apply { get; }

        public Func<Task<bool>> Load { get; }

        /// <summary>
        /// A text field, edited through a MemoStringGUIConverter.
        /// </summary>
        public static FilterFieldViewModel ForString(string caption, string value, Action<string> apply)
        {
            var converter = new MemoStringGUIConverter(new ValidityData()) { Value = value };

            converter.Editor.Height = 22;
            return new FilterFieldViewModel(caption, converter.Editor, () => apply((string)converter.Value));
        }
    }
}
