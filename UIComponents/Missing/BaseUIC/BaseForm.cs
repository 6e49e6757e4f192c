using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Base of the program's WinForms windows.
    /// </summary>
    public class BaseForm : XtraForm
    {
    }

    /// <summary>
    /// Base of the program's WinForms controls that their window updates from other threads
    /// (through Invoke).
    /// </summary>
    public class BaseInvokeControl : XtraUserControl
    {
    }
}
