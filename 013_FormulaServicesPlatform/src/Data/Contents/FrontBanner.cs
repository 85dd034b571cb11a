namespace Formula.Services.Platform.Data.Contents
{
    /// <summary>
    /// Data for one front banner. IsShow decides whether it is displayed.
    /// </summary>
    public class FrontBanner
    {
        /// <summary>
        /// 썸네일 경로
        /// </summary>
        public string ThumbnailUri { get; set; }

        /// <summary>
        /// 컨텐츠 I10N.id 에 저장된 컨텐츠 제목, 설명 데이터
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 컨텐츠 선택 시 이동 경로
        /// </summary>
        public string LandingUri { get; set; }

        /// <summary>
        /// 배너 표시 여부
        /// </summary>
        public bool IsShow { get; set; }
    }
}
