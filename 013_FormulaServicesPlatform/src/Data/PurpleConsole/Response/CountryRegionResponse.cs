using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// Purple Console Country Region Api 응답 데이터 모델입니다.
    /// </summary>
    public sealed class CountryRegionResponse
    {
        /// <summary>
        /// 타이틀이 서비스 되는 국가 목록
        /// </summary>
        [JsonProperty("country")]
        public string[] Country { get; set; }

        /// <summary>
        /// 나머지 정보
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Extra { get; set; } = new Dictionary<string, JToken>();
    }
}
