using System.Collections;

namespace Com.Torsatra.ServiceManager.BizLogic.Interfaces
{
    /// <summary>
    /// Context split into fragments, one per server; the keys are the servers.
    /// </summary>
    public interface IFragmented
    {
        IEnumerable GetFragmentKeys();
    }
}
