using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Metadatas
{
    /// <summary>
    /// 컨텐츠의 메타 정보를 담고 있는 모델입니다.
    /// </summary>
    public sealed class ContentMetadata
    {
        /// <summary>
        /// 컨텐츠 명칭
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 컨텐츠 종류
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }
        
        /// <summary>
        /// 컨텐츠 Data 타입. Json, Text, Nezil 등을 지정
        /// </summary>
        [JsonProperty("data_type")]
        public string DataType { get; set; }
    }
}
