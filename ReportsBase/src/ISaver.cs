/*
 * A contract that saves a BLBase object asynchronously and yields the call's AsyncCallEventArgs.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface ISaver
    {
        Task<AsyncCallEventArgs> Save(BLBase obj);
    }
}
