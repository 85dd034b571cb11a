namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// SignedUrl 응답에서 추출한 표준 판정 이슈를 나타냅니다.
    /// </summary>
    public class SignedUrlError
    {
        /// <summary>
        /// <see cref="SignedUrlError"/> 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="code">사용자 의도로의 변환을 위한 판정 코드입니다.</param>
        /// <param name="detail">위변조를 감지한 body hash 또는 서명 이슈 시각 등의 응답 body에서 획득된 상세 내용입니다.</param>
        public SignedUrlError(SignedUrlErrorCode code, string detail)
        {
            // Detail may be empty when no code could be read. That case pairs it with Unknown.
            Code = code;
            Detail = detail;
        }

        /// <summary>사용자 의도로의 변환을 위한 판정 코드입니다.</summary>
        public SignedUrlErrorCode Code { get; }

        /// <summary>위변조를 감지한 body hash 또는 서명 이슈 시각 등의 응답 body에서 획득된 상세 내용입니다.</summary>
        public string Detail { get; }
    }
}
