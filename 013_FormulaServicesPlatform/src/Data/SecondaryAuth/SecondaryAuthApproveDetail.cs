using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    /// <summary>
    /// 2차인증 승인 결과를 다루는 클래스
    /// </summary>
    public class SecondaryAuthApproveDetail
    {
        /// <summary>
        /// 승인 만료 시간
        /// </summary>
        [JsonProperty("effective_until")]
        public DateTime ExpiredAt { get; set; }
    }
}
