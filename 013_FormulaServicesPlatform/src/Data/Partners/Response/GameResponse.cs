using Formula.Services.Platform.Data.Partners.KeySets;
using Formula.Services.Platform.Data.Partners.Locals;
using Formula.Services.Platform.Data.Partners.Metadatas;
using Formula.Services.Platform.Data.Partners.Parameters;
using Formula.Services.Platform.Data.Partners.Resources;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Response
{
    /// <summary>
    /// 전송 앱 정보 입니다.
    /// </summary>
    public class GameResponse : PartnersDataCommonResponse
    {
        /// <summary>
        /// 앱그룹 메타데이타 입니다.
        /// </summary>
        [JsonProperty("_metadata")]
        public GameMetadata GameMetadata { get; set; }

        /// <summary>
        /// 앱그룹 로컬 정보 입니다.
        /// </summary>
        [JsonProperty("_local")]
        public GameLocalData GameLocalData { get; set; }

        /// <summary>
        /// 사용자 인증 설정 상태 입니다.
        /// </summary>
        [JsonProperty("_user_authorizations")]
        public string[] UserAuthorizations { get; set; }

        /// <summary>
        /// PurpleWorks 리소스 입니다.
        /// </summary>
        [JsonProperty(PartnersIncludeNames.PurpleWorkResource)]
        public PurpleWorksResource PurpleWorksResource { get; set; }

        /// <summary>
        /// 빌드 목록 입니다.
        /// </summary>
        [JsonProperty(PartnersIncludeNames.Builds)]
        public BuildResponse[] Builds { get; set; }

        /// <summary>
        /// Operator KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameOperator)]
        public GameCommonOperator GameCommonOperator { get; set; }

        /// <summary>
        /// Developer KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameDeveloper)]
        public GameCommonDeveloper GameCommonDeveloper { get; set; }

        /// <summary>
        /// Operator 전용 메뉴 KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameMenuOperator)]
        public GameMenu GameMenuOperator { get; set; }

        /// <summary>
        /// Developer 전용 메뉴 KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameMenuDeveloper)]
        public GameMenu GameMenuDeveloper { get; set; }


        /// <summary>
        /// Developer 전용 KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameCustomDeveloper)]
        public GameCustomDeveloper GameCustomDeveloper { get; set; }


        /// <summary>
        /// Operator 마케팅 전용 KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameMarketingOperator)]
        public GameMarketingOperator GameMarketingOperator { get; set; }
    }
}
