using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Services.Platform.Data.Partners
{
    /// <summary>
    /// 앱그룹, 게임, 빌드에 포함 되어 있는 메타데이타 입니다.
    /// </summary>
    public sealed class Metadata
    {
        /// <summary>
        /// 서비스 되는 국가 목록 입니다.
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }

        /// <summary>
        /// 서비스 종료 상태 입니다.
        /// </summary>
        [JsonProperty("eos")]
        public bool EndOfService { get; set; }


        /// <summary>
        /// 서비스 권역 입니다.
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }

        /// <summary>
        /// 배급사 입니다.
        /// </summary>
        [JsonProperty("distributor")]
        public string Distributor { get; set; }

        /// <summary>
        /// 지원하는 플랫폼 목록 입니다.
        /// </summary>
        [JsonProperty("platform")]
        public System.Collections.Generic.IEnumerable<string> Platforms { get; set; }

        /// <summary>
        /// 인증 실행 상태 입니다.
        /// </summary>
        [JsonProperty("needAuth")]
        public bool NeedAuth { get; set; }

        /// <summary>
        /// 그룹 정보 입니다.
        /// </summary>
        [JsonProperty("group")]
        public string Group { get; set; }

        /// <summary>
        /// L10N 이름 입니다.
        /// </summary>
        [JsonProperty("l10n_name")]
        public L10NName L10NName { get; set; }

        /// <summary>
        /// 릴리즈 날짜 입니다.
        /// </summary>
        [JsonProperty("releaseDate"),JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// 영문 이름 입니다.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 서비스 종료 국가 목록 입니다.
        /// </summary>
        [JsonProperty("terminatedCountry")]
        public string[] TerminatedCountry { get; set; }
    }
}
