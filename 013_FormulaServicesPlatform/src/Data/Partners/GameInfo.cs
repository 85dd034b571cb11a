using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners
{
    /// <summary>
    /// Purple Partners API<br />
    /// Game List info data.
    /// </summary>
    public sealed class GameInfo
    {
        /// <summary>
        /// 카테고리
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }

        /// <summary>
        /// AppGroupCode<br />
        /// Php api: id
        /// </summary>
        [JsonProperty("id")]
        public string AppGroupCode { get; set; }

        /// <summary>
        /// 메타데이터<br />
        /// platform, category 등
        /// </summary>
        [JsonProperty("_metadata")]
        public Metadata Metadata { get; set; }

        /// <summary>
        /// Launcher 용 데이터
        /// </summary>
        [JsonProperty("launcher")]
        public LauncherDataInfo LauncherDataInfo { get; set; }
    }

    /// <summary>
    /// Launcher 용 데이터
    /// </summary>
    public sealed class LauncherDataInfo
    {
        /// <summary>
        /// 게임 간략한 소개 (스위프트 드래곤의 서사시)
        /// </summary>
        [JsonProperty("introduction")]
        public string Introduction { get; set; }

        /// <summary>
        /// 실행기 게임 카드 이미지 URI (Large)
        /// </summary>
        [JsonProperty("bi_image")]
        [JsonConverter(typeof(AddUriParameterConverter), "/thumbnail?type=large")]
        public string GameCardImageUri { get; set; }

        /// <summary>
        /// 실행기 게임 기본 형태의 추천 카드 (webp)
        /// </summary>
        [JsonProperty("bi_recommend_image")]
        [JsonConverter(typeof(AddUriParameterConverter), "?format=webp")]
        public string RecommendImageUri { get; set; }
    }
}
