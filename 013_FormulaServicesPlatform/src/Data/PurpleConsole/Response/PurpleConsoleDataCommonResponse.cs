using System;
using Formula.Services.Platform.Data.PurpleConsole.Metadatas;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// Shared fields for catalog responses.
    /// </summary>
    public abstract class PurpleConsoleDataCommonResponse
    {
        /// <summary>
        /// 컨텐츠 카테고리 (Game, Content)
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }
        
        /// <summary>
        /// 각 데이터의 Key 입니다.
        /// </summary>
        [JsonProperty("id")]
        public string Identifier { get; set; }
        
        /// <summary>
        /// Purple Console Store API 최종 업데이트 일시를 정의합니다.
        /// </summary>
        [JsonProperty("_last_updated")]
        public DateTime LastUpdated { get; set; } = DateTime.Now;
    }
}
