/*
 * Declares the shop reports, products and purchases. Each passes a title and its row type with no
 * members, BLProduct or BLPurchase, to PlaceholderReport.
 */
namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Shop
{
    public class ProductListDescriptor : PlaceholderReport
    {
        public ProductListDescriptor()
            : base("Products", typeof(BLProduct))
        {
        }
    }

    public class BLProduct : PlaceholderRow
    {
    }

    public class PurchasesDescriptor : PlaceholderReport
    {
        public PurchasesDescriptor()
            : base("Purchases", typeof(BLPurchase))
        {
        }
    }

    public class BLPurchase : PlaceholderRow
    {
    }
}
