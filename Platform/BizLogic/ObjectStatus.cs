/*
 * States a business object's status can take, from Unchanged to Removed.
 */
namespace Com.Torsatra.ServiceManager.BizLogic
{
    public enum ObjectStatus
    {
        Unchanged,
        New,
        Changed,
        Modified,
        Deleted,
        Removed
    }
}
