using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Signed URL 서명 API의 RFC 7807 problem+json 오류 응답 본문입니다.
    /// </summary>
    public class SignedUrlErrorResponse
    {
        /// <summary>오류 code (title 필드)</summary>
        [JsonProperty("title")]
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public SignedUrlErrorCode Code { get; set; }

        /// <summary>오류 상세 내용 (detail 필드)</summary>
        [JsonProperty("detail")]
        public string Detail { get; set; }
    }
}
