/*
 * Deserializes one build from Purple Console, either alone or as an item of a game's _builds list:
 * the inherited category, id and update time, the _metadata and _local key sets, and one property
 * per build key set. The JSON property names repeat the build key set names in
 * PurpleConsoleGameKeySetNames as literals.
 */
using Formula.Services.Platform.Data.PurpleConsole.KeySets;
using Formula.Services.Platform.Data.PurpleConsole.Locals;
using Formula.Services.Platform.Data.PurpleConsole.Metadatas;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Response
{
    /// <summary>
    /// 특정 컨텐츠 요약 정보를 담고 있는 데이터 모델입니다.
    /// </summary>
    public class BuildResponse : PurpleConsoleDataCommonResponse
    {
        /// <summary>
        /// 빌드의 메타 정보를 담고 있는 KeySet 입니다.
        /// </summary>
        [JsonProperty("_metadata")]
        public BuildMetadata BuildMetadata { get; set; }

        /// <summary>
        /// <see cref="Data.PurpleConsole.Locals.BuildLocalData"/>정보
        /// </summary>
        [JsonProperty("_local")]
        public BuildLocalData BuildLocalData { get; set; }
        
        /// <summary>
        /// A key set missing from the reply leaves its property null, so readers of these
        /// properties need a null check.
        /// </summary>
        [JsonProperty("lcGameBuild")]
        public GameBuildOperator GameBuildOperator { get; set; }
        
        [JsonProperty("lcGameBuildDev")]
        public GameBuildDeveloper GameBuildDeveloper { get; set; }
        
        [JsonProperty("lcBuildState")]
        public GameBuildStateOperator GameBuildStateOperator { get; set; }

        [JsonProperty("lcBuildOpen")]
        public GameBuildOpenOperator GameBuildOpenOperator { get; set; }

        /// <summary>
        /// GameBuildTooltipExtensions.GetTooltipMessage reads tooltip messages and open dates from
        /// this key set and returns null when it is missing.
        /// </summary>
        [JsonProperty("lcBuildTooltip")]
        public GameBuildTooltipOperator GameBuildTooltipOperator { get; set; }

        /// <summary>
        /// GameBuildRatingExtensions.TryGetGameRating parses this key set's rating text and returns
        /// false when it is missing.
        /// </summary>
        [JsonProperty("lcBuildRating")]
        public GameBuildRatingOperator GameBuildRatingOperator { get; set; }

        [JsonProperty("lcCustomDev")]
        public GameBuildCustomDeveloper GameBuildCustomDeveloper { get; set; }
    }
}
