/*
 * Wraps an ICollectionItem so it shows as its description, and exposes the item cast to T and its
 * Guid; the cast throws if the item is not a T.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
   public class CollectionItem<T>
   {
      private readonly ICollectionItem item;

      public CollectionItem(ICollectionItem item)
      {
         this.item = item;
      }

      public T Item { get { return (T)item; } }

      public BLBaseGUID Guid { get { return item.Guid; } }

      public override string ToString()
      {
         return item.GetDescription();
      }
   }
}
