using System.Collections.Generic;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>게임 정보 입니다.</summary>
    public class GameInfo
    {
        /// <summary> 게임 타이틀 </summary>
        [ JsonProperty("name") ]
        public string Title { get; set; }

        /// <summary> 퍼블리셔 앱그룹 코드 </summary>
        [ JsonProperty("game_code") ]
        public string AppGroupCode { get; set; }

        /// <summary> 플랫폼 </summary>
        [ JsonProperty("platforms") ]
        public IEnumerable< string > Platforms { get; set; }

        /// <summary> 국가 코드 </summary>
        [ JsonProperty("countries") ]
        public IEnumerable< string > Countries { get; set; }

        /// <summary> 게임소개 </summary>
        [ JsonProperty("introduction") ]
        public string Introduction { get; set; }

        /// <summary> 타이틀 이미지 URI - 게임카드 대형 사이즈 이미지의 URI </summary>
        [ JsonProperty("bi_image")]
        [ JsonConverter(typeof(AddUriParameterConverter), "/thumbnail?type=large") ]
        public string GameCardImageUri { get; set; }

        /// <summary> 추천 이미지 URI </summary>
        [ JsonProperty("bi_recommend_image")]
        [ JsonConverter(typeof(AddUriParameterConverter), "?format=webp") ]
        public string RecommendImageUri { get; set; }
    }
}
