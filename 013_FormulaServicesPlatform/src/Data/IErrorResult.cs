using Newtonsoft.Json;
using System.Net;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Common shape of an error response; the JSON names below must match the server's field names
    /// exactly.
    /// </summary>
    public interface IErrorResult
    {
        /// <summary>
        /// Json parsing시 에러 메세지 확인용
        /// </summary>
        [JsonIgnore]
        string Content { get; set; }

        /// <summary>
        /// Zero is not enough to mean success, because StatusCode may still carry a failure.
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        int Error { get; set; }

        [JsonProperty(PropertyName = "product")]
        int Product { get; set; }

        [JsonProperty(PropertyName = "module")]
        int Module { get; set; }

        [JsonProperty(PropertyName = "line")]
        int Line { get; set; }

        [JsonProperty(PropertyName = "text")]
        string Text { get; set; }

        [JsonProperty(PropertyName = "ban")]
        Ban Ban { get; set; }

        /// <summary>
        /// Http Status Code
        /// 백오피스에서 error : 0이지만 status가 에러로 떨어지는 경우를 위하여 조건 추가
        /// </summary>
        HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Not mapped by a JsonProperty attribute, so it is filled in by code rather than straight
        /// from the body.
        /// </summary>
        ErrorResultDetail ErrorDetail { get; set; }

        /// <summary>
        /// 에러 유형 구분. default = 400
        /// </summary>
        string ErrorType { get; }

    }
}
