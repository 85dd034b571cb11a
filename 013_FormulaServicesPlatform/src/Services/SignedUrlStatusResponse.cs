namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// SignedUrlService에 대한 생태 정보를 제공하기 위한 클래스
    /// </summary>
    public class SignedUrlStatusResponse
    {
        /// <summary>
        /// Singed Url 사용 여부
        /// </summary>
        public bool IsEnabled { get; set; }
    }
}
