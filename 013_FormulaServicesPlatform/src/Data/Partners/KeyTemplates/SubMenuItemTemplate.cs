namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// SubMenu ITEM KeySet 정보 입니다.
    /// </summary>
    public class SubMenuItemTemplate
    {
        /// <summary>
        /// 메뉴명 입니다.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 이동주소 입니다.
        /// </summary>
        [JsonProperty("url")]
        public string Uri { get; set; }

        /// <summary>
        /// 신규 표시 활성화 여부 입니다.
        /// </summary>
        [JsonProperty("displayNewIcon")]
        public bool? DisplayNewIcon { get; set; }

        /// <summary>
        /// 기한에 상관없이 신규 표시 활성화 여부 입니다.
        /// </summary>
        [JsonProperty("displayKeepNewIcon")]
        public bool? DisplayKeepNewIcon { get; set; }

        /// <summary>
        /// 화면 타입 입니다.
        /// </summary>
        [JsonProperty("browserType")]
        public string BrowserType { get; set; }

        /// <summary>
        /// 링크타입 입니다.
        /// </summary>
        [JsonProperty("linkType")]
        public string LinkType { get; set; }

        /// <summary>
        /// 로그키 입니다.
        /// </summary>
        [JsonProperty("logKey")]
        public string LogKey { get; set; }

        /// <summary>
        /// 로그 버튼키 입니다.
        /// </summary>
        [JsonProperty("logButtonKey")]
        public string LogButtonKey { get; set; }

        /// <summary>
        /// 띄워줄 푸시 코맨드 입니다.
        /// </summary>
        [JsonProperty("pushCommand")]
        public string PushCommand { get; set; }

        /// <summary>
        /// 보드 키입니다.
        /// </summary>
        [JsonProperty("boardAlias")]
        public string BoardAlias { get; set; }

        /// <summary>
        /// 샵 연결 시 필요한 상품 코드 입니다. 콤마 구분 문자열로 처리 합니다.
        /// </summary>
        [JsonProperty("shopCodes")]
        public string ShopCodes { get; set; }

        /// <summary>
        /// 지원 경로 목록 입니다.
        /// </summary>
        [JsonProperty("supportedPathList")] 
        public string[] SupportedPathList { get; set; }
    }
}
