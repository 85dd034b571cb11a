using System.Collections.Generic;
using Formula.Services.Platform.Data.PurpleConsole.Metadatas;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// 특정 컨텐츠 요약 정보를 담고 있는 데이터 모델입니다.
    /// </summary>
    public sealed class ContentResponse : PurpleConsoleDataCommonResponse
    {
        /// <summary>
        /// 컨텐츠 메타 정보
        /// </summary>
        [JsonProperty("_metadata")]
        public ContentMetadata Metadata { get; set; }

        /// <summary>
        /// 나머지 정보
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Extra { get; set; } = new Dictionary<string, JToken>();
    }
}
