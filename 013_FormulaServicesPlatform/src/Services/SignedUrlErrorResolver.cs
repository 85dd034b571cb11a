using Formula.Services.Platform.Exceptions;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// SignedUrl 서명 API 오류 응답(RFC 7807 problem+json)을 판정해 표준 이슈 식별자로 변환합니다.
    /// HTTP 상태 코드는 게이트웨이 공통 변환에 이미 사용되므로 응답 본문의 code를 해석합니다.
    /// </summary>
    public static class SignedUrlErrorResolver
    {
        /// <summary>
        /// 발생한 예외에서 SignedUrl 판정 이슈를 해석합니다.
        /// 식별 가능한 응답 본문이 없으면 <see cref="SignedUrlErrorCode.Unknown"/>을 반환합니다.
        /// </summary>
        /// <param name="exception">Signed URL API 호출 중 발생한 예외</param>
        /// <returns>판정된 이슈(코드 + 본문 detail)</returns>
        public static SignedUrlError Resolve(System.Exception exception)
        {
            // Any exception that is not an ApiExceptionBase, including null, counts as having no
            // body.
            var response = ParseErrorResponse(exception as ApiExceptionBase);
            if (response == null)
            {
                // Empty content, missing content or unparseable JSON all give Unknown with an
                // empty detail.
                return new SignedUrlError(SignedUrlErrorCode.Unknown, string.Empty);
            }

            // A body that parses but lacks a title still comes back, with Code at the enum
            // default.
            return new SignedUrlError(response.Code, response.Detail);
        }

        private static SignedUrlErrorResponse ParseErrorResponse(ApiExceptionBase apiException)
        {
            // Any null step in the chain gives null content, which is treated like an empty body.
            var content = apiException?.Result?.Content;
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<SignedUrlErrorResponse>(content);
            }
            catch (JsonException)
            {
                // Only JsonException is caught here. Other exceptions from deserialization
                // propagate to the caller.
                return null;
            }
        }
    }
}
