using System.Windows.Forms;
using DevExpress.Utils;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Gives forms and controls the suite's common setup; the stand-in suite has no bar manager and
    /// no tool tip settings, so there is nothing to set up (also used by the levels window and
    /// ImageHelper).
    /// </summary>
    public static class DevExpressControlHelper
    {
        public static void IncludeBarManager(Form form)
        {
        }

        public static void ConfigureDefaultToolTip(ToolTipController toolTipController)
        {
        }
    }
}
