using System;
using Formula.Services.Platform.Data.Partners;

namespace Formula.Services.Platform.Data.Partners.Metadatas
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// 빌드 Metadata 입니다.
    /// </summary>
    public class BuildMetadata
    {
        /// <summary>
        /// 빌드 명 입니다.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// L10N 이름 입니다.
        /// </summary>
        [JsonProperty("l10n_name")]
        public L10NName L10NName { get; set; }

        /// <summary>
        /// 채널 타입 입니다.
        /// </summary>
        [JsonProperty("channel_type")]
        public string ChannelType { get; set; }

        /// <summary>
        /// 채널 명 입니다.
        /// </summary>
        [JsonProperty("channel")]
        public string Channel { get; set; }

        /// <summary>
        /// 운영 상태 입니다.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 등록 source 입니다.
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }

        /// <summary>
        /// 업데이트 대상 Game ID 입니다.
        /// </summary>
        [JsonProperty("update_game_id")]
        public string UpdateGameId { get; set; }

        /// <summary>
        /// 앱 그룹 코드 입니다.
        /// </summary>
        [JsonProperty("app_group_code")]
        public string AppGroupCode { get; set; }

        /// <summary>
        /// 앱 ID 입니다.
        /// </summary>
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        /// <summary>
        /// 스토어 게임 ID 입니다.
        /// </summary>
        [JsonProperty("store_game_id")]
        public string StoreGameId { get; set; }

        /// <summary>
        /// 서비스 앱 ID 입니다.
        /// </summary>
        [JsonProperty("service_app_id")]
        public string ServiceAppId { get; set; }

        /// <summary>
        /// 사용 서비스 목록 입니다.
        /// </summary>
        [JsonProperty("services")]
        public string[] Services { get; set; }

        /// <summary>
        /// 등록 날짜 입니다.
        /// </summary>
        [JsonProperty("registered_date"),JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? RegisteredDate { get; set; }
    }
}
