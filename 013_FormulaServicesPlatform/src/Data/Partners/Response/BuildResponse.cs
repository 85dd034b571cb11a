using Formula.Services.Platform.Data.Partners.KeySets;
using Formula.Services.Platform.Data.Partners.Locals;
using Formula.Services.Platform.Data.Partners.Metadatas;
using Formula.Services.Platform.Data.Partners.Parameters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Response
{
    /// <summary>
    /// 전송 빌드 정보 입니다.
    /// </summary>
    public class BuildResponse : PartnersDataCommonResponse
    {
        /// <summary>
        /// 빌드 메타데이타 입니다.
        /// </summary>
        [JsonProperty("_metadata")]
        public BuildMetadata BuildMetadata { get; set; }

        /// <summary>
        /// 빌드 로컬 정보 입니다.
        /// </summary>
        [JsonProperty("_local")]
        public BuildLocalData BuildLocalData { get; set; }

        /// <summary>
        /// 빌드 Operator KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameBuildOperator)]
        public GameBuildOperator GameBuildOperator { get; set; }


        /// <summary>
        /// 빌드 Developer KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameBuildDeveloper)]
        public GameBuildDeveloper GameBuildDeveloper { get; set; }


        /// <summary>
        /// 빌드 서비스 상태 Operator KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameBuildStateOperator)]
        public GameBuildStateOperator GameBuildStateOperator { get; set; }


        /// <summary>
        /// 빌드 Developer Custom KeyTemplates 입니다.
        /// </summary>
        [JsonProperty(PartnersKeySetNames.GameBuildCustomDeveloper)]
        public GameBuildCustomDeveloper GameBuildCustomDeveloper { get; set; }
    }
}
