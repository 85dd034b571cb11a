namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// 과금 정보 관련 클래스 입니다.
    /// </summary>
    public class BillingInfoTemplate
    {
        /// <summary>
        /// 과금가능 게임 종류 입니다.
        /// </summary>
        [JsonProperty("gamePurchaseType")]
        public string GamePurchaseType { get; set; }

        /// <summary>
        /// 인터넷 피씨방 정액제 과금 가능 여부 입니다.
        /// </summary>
        [JsonProperty("supportsInternetCafeCharge")]
        public bool? SupportsInternetCafeCharge { get; set; }

        /// <summary>
        /// 구독 상품의 Key 값 입니다.
        /// </summary>
        [JsonProperty("subscriptionKey")]
        public string SubscriptionKey { get; set; }

        /// <summary>
        /// 샾을 오픈할 때 사용하는 링크 입니다.
        /// </summary>
        [JsonProperty("shopUri")]
        public string ShopUri { get; set; }
    }
}
