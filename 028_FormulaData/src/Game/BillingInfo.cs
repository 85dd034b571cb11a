/*
 * Settable billing data for a game: purchase type, internet cafe charge support, subscription key
 * and shop URI.
 */
namespace Formula.Data.Game
{
    public class BillingInfo
    {
        public GamePurchaseType GamePurchaseType { get; set; }
        public bool SupportsInternetCafeCharge { get; set; }
        public string SubscriptionKey { get; set; }
        public string ShopUri { get; set; }
    }
}
