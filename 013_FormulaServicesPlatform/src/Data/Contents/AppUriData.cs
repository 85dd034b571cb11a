namespace Formula.Services.Platform.Data.Contents
{
    /// <summary>
    /// Pairs a content app's GameId with its download link.
    /// </summary>
    public class AppUriData
    {
        /// <summary>
        /// 컨텐츠 앱 GameID
        /// ex) 파마21
        /// </summary>
        public string GameId { get; set; }

        /// <summary>
        /// 앱 다운로드 링크
        /// </summary>
        public string AppUri { get; set; }
    }
}
