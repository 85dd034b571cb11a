namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// Billing Info template
    /// </summary>
    public class BillingInfoTemplate
    {
        /// <summary>
        /// Gets the type of the game purchase.
        /// </summary>
        /// <value>
        /// The type of the game purchase.
        /// </value>
        [JsonProperty("gamePurchaseType")]
        public string GamePurchaseType { get; set; }

        /// <summary>
        /// Gets a value indicating whether [supports internet cafe charge].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports internet cafe charge]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("supportsInternetCafeCharge")]
        public bool? SupportsInternetCafeCharge { get; set; }

        /// <summary>
        /// Gets the subscription key.
        /// </summary>
        /// <value>
        /// The subscription key.
        /// </value>
        [JsonProperty("subscriptionKey")]
        public string SubscriptionKey { get; set; }

        /// <summary>
        /// Gets the shop URI.
        /// </summary>
        /// <value>
        /// The shop URI.
        /// </value>
        [JsonProperty("shopUri")]
        public string ShopUri { get; set; }
    }
}
