using System;
using Formula.Services.Platform.Data.Partners.KeySets;
using Formula.Services.Platform.Data.Partners.Parameters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Response
{
    /// <summary>
    /// 파트너 센터에 전송 되는 데이타 입니다.
    /// </summary>
    public abstract class PartnersDataCommonResponse
    {
        /// <summary>
        /// 앱 그룹 코드 입니다.
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }

        /// <summary>
        /// app 정보 입니다.
        /// </summary>
        [JsonProperty("id")]
        public string Identifier { get; set; }

        /// <summary>
        /// 정보 업데이트 날짜 입니다.
        /// </summary>
        [JsonProperty("_last_updated")]
        public DateTime LastUpdated { get; set; } = DateTime.Now;
    }
}
