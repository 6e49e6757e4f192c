/*
 * Contract for a collection entry: its raw id and a text description.
 */
namespace Com.Torsatra.ServiceManager.BizLogic
{
    public interface ICollectionItem
    {
        BLBaseGUID Guid { get; }

        string GetDescription();
    }
}
