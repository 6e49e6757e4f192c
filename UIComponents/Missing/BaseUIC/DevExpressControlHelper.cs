using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Settings the program's WinForms windows share.
    /// </summary>
    public static class DevExpressControlHelper
    {
        /// <summary>
        /// Hints show at once and stay until the pointer leaves.
        /// </summary>
        public static void ConfigureDefaultToolTip(ToolTipController controller)
        {
            controller.InitialDelay = 100;
            controller.AutoPopDelay = 30000;
        }

        public static void IncludeBarManager(Form form)
        {
            new BarManager { Form = form };
        }

        /// <summary>
        /// The editor takes numbers and shows them in the mask's number format.
        /// </summary>
        public static void SetTextEditMask(TextEdit edit, string mask)
        {
            edit.Properties.Mask.EditMask = mask;
            edit.Properties.DisplayFormat.FormatString = mask;
        }

        public static void ShowLayoutItem(LayoutControlItem item, bool show)
        {
            item.Visibility = show ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }

    /// <summary>
    /// Edit masks of the numbers the windows take.
    /// </summary>
    public static class LocalValidityMasks
    {
        public const string Currency = "n2";

        public const string SimpleCurrencyMask = "f2";
    }
}
