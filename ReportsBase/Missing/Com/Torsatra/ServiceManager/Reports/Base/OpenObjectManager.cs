using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// Opens an object's card in the explorer the program shows (the last controller made).
    /// </summary>
    public class OpenObjectManager
    {
        public static OpenObjectManager Instance { get; } = new OpenObjectManager();

        public IController Controller { get; set; }

        public void OpenObject(BLBase obj, bool readOnly)
        {
            Controller.OpenObject(obj, readOnly);
        }
    }
}
