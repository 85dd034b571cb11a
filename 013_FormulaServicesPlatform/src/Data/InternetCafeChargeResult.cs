namespace Formula.Services.Platform.Data
{
    using Newtonsoft.Json;

    /// <summary>
    /// 인터넷 카페 과금 결과 클래스
    /// </summary>
    public class InternetCafeChargeResult
    {
        #region Properties
        /// <summary>
        /// 인터넷 카페 과금 대상 여부
        /// </summary>
        [JsonProperty(PropertyName = "is_chargable")]
        public string IsChargeable { get; set; }

        /// <summary>
        /// 인터넷 카페 ID
        /// 인터넷 카페 과금 대상일 경우만 전송됨
        /// </summary>
        [JsonProperty(PropertyName = "i_cafe_id")]
        public string ICafeID { get; set; }

        /// <summary>
        /// ICafeCode
        /// 인터넷 카페가 과금대상 일때 반환됨
        /// </summary>
        [JsonProperty(PropertyName = "i_cafe_code")]
        public string ICafeCode { get; set; }

        /// <summary>
        /// MaxClients
        /// </summary>
        [JsonProperty(PropertyName = "max_clients")]
        public int MaxClients { get; set; }

        /// <summary>
        /// 남은 시간
        /// </summary>
        [JsonProperty(PropertyName = "remain_play_time_sec")]
        public string RemainPlayTimeSec { get; set; }

        /// <summary>
        /// 이용권 타입
        /// </summary>
        [JsonProperty(PropertyName = "time_item_type")]
        public string TimeItemType { get; set; }

        /// <summary>
        /// Session Count
        /// </summary>
        [JsonProperty(PropertyName = "session_count")]
        public int SessionCount { get; set; }
        #endregion
    }
}
