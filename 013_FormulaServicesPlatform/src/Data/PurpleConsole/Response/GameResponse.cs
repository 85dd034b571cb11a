using Formula.Services.Platform.Data.PurpleConsole.KeySets;
using Formula.Services.Platform.Data.PurpleConsole.Locals;
using Formula.Services.Platform.Data.PurpleConsole.Metadatas;
using Formula.Services.Platform.Data.PurpleConsole.Resources;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// 특정 컨텐츠 요약 정보를 담고 있는 데이터 모델입니다.
    /// </summary>
    public class GameResponse : PurpleConsoleDataCommonResponse
    {
        /// <summary>
        /// 게임의 메타 정보를 담고 있는 KeySet 입니다.
        /// </summary>
        [JsonProperty("_metadata")]
        public GameMetadata GameMetadata { get; set; }
        
        /// <summary>
        /// Console API 에서 추가/연산하는 정보를 담은 KeySet
        /// </summary>
        [JsonProperty("_local")]
        public GameLocalData GameLocalData { get; set; }
        
        /// <summary>
        /// 사용자 API KEY 정보를 저장하고 있습니다.
        /// </summary>
        [JsonProperty("_user_authorizations")] 
        public string[] UserAuthorizations { get; set; }

        /// <summary>
        /// PurpleWork 와 연관된 정보를 저장하고 있습니다.
        /// </summary>
        [JsonProperty("_pw_resource")]
        public PurpleWorksResource PurpleWorksResource { get; set; }
        
        /// <summary>
        /// 게임에 포함된 빌드 정보
        /// </summary>
        [JsonProperty("_builds")]
        public BuildResponse[] Builds { get; set; }

        /// <summary>
        /// Operator 용 게임 KeySet 입니다.
        /// </summary>
        [JsonProperty("lcGame")]
        public GameCommonOperator GameCommonOperator { get; set; }

        /// <summary>
        /// 개발자 용 게임 KeySet 입니다.
        /// </summary>
        [JsonProperty("lcGameDev")]
        public GameCommonDeveloper GameCommonDeveloper { get; set; }

        /// <summary>
        /// 게임의 맞춤형 개발자 정보 KeySet 입니다.
        /// </summary>
        [JsonProperty("lcGameCustomDev")]
        public GameCustomDeveloper GameCustomDeveloper { get; set; }
        
        /// <summary>
        /// Special builds key set. It stays null unless it was requested in key_sets.
        /// </summary>
        [JsonProperty("lcGameSpecialBuilds")]
        public GameSpecialBuilds GameSpecialBuilds { get; set; }
    }
}
