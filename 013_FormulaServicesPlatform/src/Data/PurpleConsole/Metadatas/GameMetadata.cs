using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Services.Platform.Data.PurpleConsole.Metadatas
{
    /// <summary>
    /// 게임 기본정보 KeySet 입니다.
    /// </summary>
    public class GameMetadata
    {
        /// <summary>
        /// 서비스 그룹명입니다.
        /// </summary>
        [JsonProperty("group")]
        public string Group { get; set; }
        
        /// <summary>
        /// Game Distributor Name 입니다.
        /// </summary>
        [JsonProperty("distributor")]
        public string Distributor { get; set; }

        /// <summary>
        /// Game Name 입니다.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 서비스 Region 을 나타냅니다.
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }
        
        /// <summary>
        /// Play Ready 사전 다운로드 기능을 제공하는 타이틀이 요구하는 성인인증이나 본인인증 필요 여부
        /// </summary>
        [JsonProperty("needAuth")]
        public bool NeedAuth { get; set; }
        
        /// <summary>
        /// 서비스 되는 플랫폼 목록
        /// </summary>
        [JsonProperty("platform")]
        public string[] Platforms { get; set; }
        
        /// <summary>
        /// 서비스되는 국가 목록
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }
        
        /// <summary>
        /// 게임 출시 일자
        /// </summary>
        [JsonProperty("release_date")]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ReleaseDate { get; set; }
        
        /// <summary>
        /// 게임 서비스 상태
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }
        
        /// <summary>
        /// Store API 서비스의 데이터 원천
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }
        
        /// <summary>
        /// 게임 서비스 종료 여부
        /// </summary>
        [JsonProperty("eos")]
        public bool EndOfService { get; set; }
    }
}
