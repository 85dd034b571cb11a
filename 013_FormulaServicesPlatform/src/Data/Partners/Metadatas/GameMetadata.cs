using System;
using Formula.Services.Platform.Data.Partners;

namespace Formula.Services.Platform.Data.Partners.Metadatas
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// 앱그룹 Metadata 객체 입니다.
    /// </summary>
    public class GameMetadata
    {
        /// <summary>
        /// 그룹 항목 입니다.
        /// </summary>
        [JsonProperty("group")]
        public string Group { get; set; }

        /// <summary>
        /// 배급사 명 입니다.
        /// </summary>
        [JsonProperty("distributor")]
        public string Distributor { get; set; }

        /// <summary>
        /// 영문 이름 입니다.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 지원 국가 입니다.
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }

        /// <summary>
        /// 인증 실행 여부 입니다.
        /// </summary>
        [JsonProperty("needAuth")]
        public bool NeedAuth { get; set; }

        /// <summary>
        /// 지원 플랫폼 목록 입니다.
        /// </summary>
        [JsonProperty("platform")]
        public string[] Platforms { get; set; }

        /// <summary>
        /// 지원 국가 목록 입니다.
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }

        /// <summary>
        /// 릴리즈 날짜 입니다.
        /// </summary>
        [JsonProperty("release_date"),JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// 등록 정보 입니다.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 등록 소스 입니다.
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }

        /// <summary>
        /// 서비스 종료 상태 입니다.
        /// </summary>
        [JsonProperty("eos")]
        public bool EndOfService { get; set; }
    }
}
